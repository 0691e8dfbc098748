/*
 * Drives a projectile that flies in a straight line along one of eight headings, shown by a single
 * sprite whose image depends on the heading. Heading and MapPosition are set first; Startup then
 * builds the sprite for that heading and registers it with game.Components. Update moves
 * MapPosition by the elapsed time and copies it onto the sprite, and Shutdown unregisters it.
 * Update and Shutdown both use the sprite that Startup creates, so Startup must run before either.
 * Changing Heading later changes the direction of travel but not the image.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace IxteRen
{
    public class CigarettePackShot : GameComponent
    {
        private ResistJamGame game;

        /// <summary>
        /// Null until Startup calls BuildSpritesForHeading; it is replaced with a new sprite on
        /// each such call.
        /// </summary>
        private MapSprite cigarettePackSprite;

        public Vector2 MapPosition;
        public ResistJamGame.UnitHeading Heading = ResistJamGame.UnitHeading.S;
        /// <summary>
        /// Map units per second. At 64 and a 1/60 s frame, that is about 1.07 units per update, two
        /// thirds of CashStackShot's default speed.
        /// </summary>
        public float VelocityPerSec = 64;
        public int LifetimeFrames = 180;


        public CigarettePackShot(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;

            MapPosition = new Vector2(0f, 0f);
        }

        /// <summary>
        /// Each heading maps to one 16 by 16 cell in the sprite-sheet row at y 0, stepping x by 16:
        /// N 336, NE 352, E 368, SE 384, S 400, SW 416, W 432. The final else gives x 448 to NW and
        /// to any other Heading value. All other properties are identical across branches.
        /// </summary>
        private void BuildSpritesForHeading()
        {
            cigarettePackSprite = new MapSprite(game);

            if (Heading == ResistJamGame.UnitHeading.N)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(336, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.NE)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(352, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.E)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(368, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.SE)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(384, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.S)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(400, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.SW)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(416, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else if (Heading == ResistJamGame.UnitHeading.W)
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(432, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
            else
            {
                cigarettePackSprite.MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                cigarettePackSprite.Dimensions = new int[] { 16, 16 };
                cigarettePackSprite.SourceRect = new Rectangle(448, 0, 16, 16);
                cigarettePackSprite.TintColor = Color.White;
                cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            }
        }

        /// <summary>
        /// Paused updates neither move the shot nor touch the sprite, so it stays where it was last
        /// drawn.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused == true) { return; }

            Move(gameTime);
            // The sprite holds its own position, set only once when it was built, so it must be
            // refreshed after every move.
            cigarettePackSprite.MapPosition = MapPosition;
        }

        /// <summary>
        /// Reads Heading and MapPosition to build the sprite, so both must be set before this call.
        /// </summary>
        public void Startup()
        {
            BuildSpritesForHeading();
            game.Components.Add(cigarettePackSprite);
        }

        public void Shutdown()
        {
            game.Components.Remove(cigarettePackSprite);
        }

        /// <summary>
        /// Same movement rule as CashStackShot: the heading's game vector is normalized, then
        /// scaled by VelocityPerSec and the elapsed seconds.
        /// </summary>
        private void Move(GameTime gameTime)
        {
            Vector2 unitVector = Vector2.Zero;
            switch (Heading)
            {
                case ResistJamGame.UnitHeading.N:
                    unitVector = game.VectorNorth;
                    break;
                case ResistJamGame.UnitHeading.NE:
                    unitVector = game.VectorNorthEast;
                    break;
                case ResistJamGame.UnitHeading.E:
                    unitVector = game.VectorEast;
                    break;
                case ResistJamGame.UnitHeading.SE:
                    unitVector = game.VectorSouthEast;
                    break;
                case ResistJamGame.UnitHeading.S:
                    unitVector = game.VectorSouth;
                    break;
                case ResistJamGame.UnitHeading.SW:
                    unitVector = game.VectorSouthWest;
                    break;
                case ResistJamGame.UnitHeading.W:
                    unitVector = game.VectorWest;
                    break;
                case ResistJamGame.UnitHeading.NW:
                    unitVector = game.VectorNorthWest;
                    break;
            }

            // This is necessary as some vectors are length > 1 by design
            unitVector.Normalize();

            // Example: a vector of (1, 0) at 64 per second and 1/60 s gives a step of about (1.07,
            // 0).
            Vector2 moveAmount = unitVector * VelocityPerSec * (float)gameTime.ElapsedGameTime.TotalSeconds;
            MapPosition += moveAmount;

        }

    }

}
