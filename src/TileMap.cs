/*
 * Builds and owns the background and foreground tile layers of a level. LoadTileMap creates both
 * layers from two files using the game's layer and tile sizes, and sets their update and draw
 * order. Startup then registers them with the game so they receive Update and Draw calls, and
 * Shutdown unregisters them. Startup adds whatever the layer fields hold, so LoadTileMap must run
 * first.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace IxteRen
{
    public class TileMap : GameComponent
    {
        private ResistJamGame game;

        public TileMapLayer BgLayer;
        public TileMapLayer FgLayer;

        public TileMap(ResistJamGame newGame)
            : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused)
            {
                return;
            }
        }

        public void LoadTileMap(string bgLayerFilename, string fgLayerFilename)
        {
            // Both layers share the game's layer and tile dimensions, so a given tile index refers
            // to the same map cell in each layer.
            BgLayer = new TileMapLayer(game, game.LayerWidth, game.LayerHeight, game.TileWidthPixels, game.TileHeightPixels);
            BgLayer.LoadTileMapLayer(bgLayerFilename);
            BgLayer.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            BgLayer.DrawOrder = (int)ResistJamGame.DrawOrderEnum.BgTiles;

            FgLayer = new TileMapLayer(game, game.LayerWidth, game.LayerHeight, game.TileWidthPixels, game.TileHeightPixels);
            FgLayer.LoadTileMapLayer(fgLayerFilename);
            FgLayer.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            // FgTiles puts the foreground over the background layer, which draws as BgTiles.
            FgLayer.DrawOrder = (int)ResistJamGame.DrawOrderEnum.FgTiles;
        }

        public void Startup()
        {
            game.Components.Add(BgLayer);
            game.Components.Add(FgLayer);
        }

        public void Shutdown()
        {
            // The layer objects stay in their fields, so a later Startup can add the same loaded
            // layers again.
            game.Components.Remove(BgLayer);
            game.Components.Remove(FgLayer);
        }
    }
}
