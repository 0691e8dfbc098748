/*
 * Holds one tile layer as a flat row-major array of tile numbers read from a comma-separated text
 * file, and draws it onto the game's render target centred on game.MapCenterPixels. Update
 * advances frame counters while the game is not paused. Draw uses those counters to swap certain
 * tile numbers for animation frames, then turns each number into a source rectangle in
 * game.TilesTexture. GetTileNr and GetTileNrFromPixels look up a cell by tile or pixel coordinates
 * and return -1 outside the layer. LoadTileMapLayer must run before Draw or either lookup, since
 * TileNrs stays null until then.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen
{
    public class TileMapLayer : DrawableGameComponent
    {
        private ResistJamGame game;
        private SpriteBatch spriteBatch;

        public int[] TileNrs;
        private int layerWidth;
        private int layerHeight;
        private int tileWidthPixels;
        private int tileHeightPixels;
        private int tilesPerRowSourceTexture;

        /// <summary>
        /// Counts from 0 to 48 and then wraps, giving a 49-update cycle that drives the river and
        /// finish tile frames.
        /// </summary>
        private int frameCounter;

        /// <summary>
        /// waterHoldCounter runs from 0 to 2, so waterFlowCounter (0 to 47) advances once every
        /// third update and completes its cycle in 144 updates.
        /// </summary>
        private int waterHoldCounter;
        private int waterFlowCounter;

        public TileMapLayer(ResistJamGame newGame, int newLayerWidth, int newLayerHeight, int newTileWidth, int newTileHeight)
            : base(newGame)
        {
            game = newGame;

            spriteBatch = new SpriteBatch(game.GraphicsDevice);

            layerWidth = newLayerWidth;
            layerHeight = newLayerHeight;
            tileWidthPixels = newTileWidth;
            tileHeightPixels = newTileHeight;
            // Integer division, so a partial tile column at the texture's right edge is ignored.
            // For example, a 256-pixel-wide texture with 16-pixel tiles gives 16 tiles per row.
            tilesPerRowSourceTexture = game.TilesTexture.Width / tileWidthPixels;
        }

        public override void Initialize()
        {

        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused)
            {
                return;
            }

            if (frameCounter < 48)
            {
                frameCounter++;
            }
            else
            {
                frameCounter = 0;
            }

            if(waterHoldCounter < 2)
            {
                waterHoldCounter++;
            }
            else
            {
                waterHoldCounter = 0;

                if (waterFlowCounter < 47)
                {
                    waterFlowCounter++;
                }
                else
                {
                    waterFlowCounter = 0;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            // Half of drawing surface. This is where the map will be centered
            int centerScreenX = 240;
            int centerScreenY = 320;

            int mapCenterPixelsX = (int)game.MapCenterPixels.X;
            int mapCenterPixelsY = (int)game.MapCenterPixels.Y;

            GraphicsDevice.SetRenderTarget(game.RenderTarget);
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);

            for (int y = 0; y < layerHeight; y++)
            {
                for (int x = 0; x < layerWidth; x++)
                {
                    // Get the pixel coordinates of the current tile

                    int tileMapPixelX = x * tileWidthPixels;
                    int tileMapPixelY = y * tileHeightPixels;

                    // Get the tilenr at the pixel coordinates we just figured out

                    int tileNr = GetTileNrFromPixels(tileMapPixelX, tileMapPixelY);

                    // Negative tile numbers in the file mark empty cells and are skipped.
                    if(tileNr >= 0)
                    {
                        //Animate water or goal when needed
                        if (tileNr == (int)TileIndices.RiverWater2)
                        {
                            // Frames 24 to 48 show RiverWater and frames 0 to 23 show
                            // RiverWater2Alt, so this method never draws the stored RiverWater2
                            // index itself.
                            if (frameCounter >= 24)
                            {
                                tileNr = (int)TileIndices.RiverWater;
                            }
                            else
                            {
                                tileNr = (int)TileIndices.RiverWater2Alt;
                            }
                        }
                        else if(tileNr == (int)TileIndices.Finish)
                        {
                            // Three frames cover 0 to 11, 12 to 23, and 24 to 48, so the last
                            // frame stays up for 25 of the 49 updates.
                            if(frameCounter >= 0 && frameCounter <= 11)
                            {
                                tileNr = (int)TileIndices.FinishAnim0;
                            }
                            else if(frameCounter >= 12 && frameCounter <= 23)
                            {
                                tileNr = (int)TileIndices.FinishAnim1;
                            }
                            else
                            {
                                tileNr = (int)TileIndices.FinishAnim2;
                            }
                        }
                        else if(tileNr == (int)TileIndices.AnimBlank)
                        {
                            // Picks one of 48 consecutive tile indices starting at RiverBlocker.
                            // For example, it uses RiverBlocker + 5 when waterFlowCounter is 5.
                            tileNr = (int)TileIndices.RiverBlocker + waterFlowCounter;
                        }

                        //Draw the tile at the given position with the given source texture x,y position and the tilenr at these coordinates

                        int sourceTexturePosX = tileNr % tilesPerRowSourceTexture;
                        // Tile numbers count left to right and then down the texture. For example,
                        // with 16 tiles per row, tile 37 is column 5, row 2, so with 16-pixel
                        // tiles its source rectangle starts at (80, 32).
                        int sourceTexturePosY = tileNr / tilesPerRowSourceTexture;

                        Rectangle sourceRect = new Rectangle((sourceTexturePosX * tileWidthPixels), (sourceTexturePosY * tileHeightPixels), tileWidthPixels, tileHeightPixels);

                        // Position is map pixel minus map centre plus screen centre. For example,
                        // with 16-pixel tiles and MapCenterPixels (400, 500), the tile at column
                        // 30, row 40 lands at (480 - 400 + 240, 640 - 500 + 320) = (320, 460).
                        // There is no half-tile shift, so the tile's top-left corner sits at its
                        // map pixel.
                        int targetRectX = tileMapPixelX - mapCenterPixelsX + centerScreenX;
                        int targetRectY = tileMapPixelY - mapCenterPixelsY + centerScreenY;

                        Rectangle targetRect = new Rectangle(targetRectX, targetRectY, tileWidthPixels, tileHeightPixels);


                        spriteBatch.Draw(game.TilesTexture, targetRect, sourceRect, Color.White);
                    }
                }
            }

            spriteBatch.End();
        }

        public void LoadTileMapLayer(string filename)
        {
            string layerString = System.IO.File.ReadAllText(filename);

            //Remove cariage return and linefeed, or a linefeed alone, replace with comma
            layerString = layerString.Replace("\r\n", ",").Replace("\n", ",");
            // Line endings were turned into commas so all rows merge into one list, and
            // RemoveEmptyEntries drops the blanks left by trailing commas or empty lines. The
            // entry count is not checked against layerWidth * layerHeight, although Draw and the
            // lookups index up to that product.
            string[] layerTileStrings = layerString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            TileNrs = new int[layerTileStrings.Length];

            for (int i = 0; i < layerTileStrings.Length; i++)
            {
                int tileNr = -1;
                int.TryParse(layerTileStrings[i], out tileNr);
                TileNrs[i] = tileNr;
            }
        }

        public int GetTileNrFromPixels(int x, int y)
        {
            //Check if the coordinates are outside of the layer, return -1 (no tile) if that's the case
            if (x < 0 || x >= (layerWidth * tileWidthPixels) || y < 0 || y >= (layerHeight * tileHeightPixels))
            {
                return -1;
            }

            //Get the corresponding TileMap X and Y coordinates from the pixel coordinates
            int xIndexFromPixels = x / tileWidthPixels;
            int yIndexFromPixels = y / tileHeightPixels;

            //Return the tile at that given position
            return TileNrs[(yIndexFromPixels * layerWidth) + xIndexFromPixels];
        }

        public int GetTileNr(int x, int y)
        {
            //Check if the coordinates are outside of the layer, return -1 (no tile) if that's the case
            if (x < 0 || x >= layerWidth || y < 0 || y >= layerHeight)
            {
                return -1;
            }

            //Return the tile at that given position
            return TileNrs[(y * layerWidth) + x];
        }
    }
}
