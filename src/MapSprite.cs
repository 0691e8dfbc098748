using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen
{
    /// <summary>
    /// Draws one cell of the sprite sheet at a map position, centered on that position.
    /// </summary>
    public class MapSprite : DrawableGameComponent
    {
        private ResistJamGame game;
        private SpriteBatch spriteBatch;

        public Vector2 MapPosition;
        /// <summary>
        /// Width and height in pixels, used for both the drawn size and the half-size centering
        /// offset.
        /// </summary>
        public int[] Dimensions = { 16, 16 };

        public Rectangle SourceRect = new Rectangle(0, 0, 16, 16);
        private Rectangle TargetRect = new Rectangle(0, 0, 16, 16);

        public Color TintColor = Color.White;

        public MapSprite(ResistJamGame newGame)
            : base(newGame)
        {
            game = newGame;

            spriteBatch = new SpriteBatch(game.GraphicsDevice);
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
        }

        public override void Draw(GameTime gameTime)
        {
            // Half of drawing surface. This is where the map will be centered
            int centerScreenX = 240;
            int centerScreenY = 320;

            // Set the position of the TargetRect based on the MapPosition and MapCenterPixels
            // Also must take into account that MapCenterPixels is in the CENTER of the screen, not the position of a tile
            // Therefore tiles/sprites are shifted for half a tile (8 pixels in this case)

            TargetRect.X = (int)(MapPosition.X - game.MapCenterPixels.X) + centerScreenX - (Dimensions[0] / 2);
            // Example: MapPosition.Y 400, MapCenterPixels.Y 300, height 16 gives 400 - 300 + 320 -
            // 8 = 412.
            TargetRect.Y = (int)(MapPosition.Y - game.MapCenterPixels.Y) + centerScreenY - (Dimensions[1] / 2);
            TargetRect.Width = Dimensions[0];
            TargetRect.Height = Dimensions[1];

            // Every sprite draws into the game's shared render target instead of the back buffer.
            GraphicsDevice.SetRenderTarget(game.RenderTarget);
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, null, null);

            spriteBatch.Draw(game.SpritesTexture, TargetRect, SourceRect, TintColor);

            spriteBatch.End();
        }
    }
}
