/*
 * Drives a projectile that flies in a straight line along one of eight headings while looping an
 * eight-frame animation. The constructor builds one MapSprite per animation frame up front. Each
 * unpaused Update unregisters the sprite it showed last, moves MapPosition by the elapsed time,
 * steps the hold and frame counters, then registers the current frame's sprite at the new
 * position. This way the shot keeps at most one of its frame sprites in game.Components. Startup
 * does nothing, so the first unpaused Update is what makes the shot visible, and Shutdown removes
 * whichever frame is registered.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace IxteRen
{
    public class CashStackShot : GameComponent
    {
        private ResistJamGame game;

        /// <summary>
        /// One sprite per animation frame, indexed by animationFrame. Its length comes from
        /// animationFrames, but BuildSpritesForHeading fills indices 0 to 7 by hand, so
        /// animationFrames must stay 8 unless those assignments change with it.
        /// </summary>
        private MapSprite[] cashStackSprites;
        /// <summary>
        /// Counts unpaused updates spent on the current frame, from 0 up to holdFrames, and resets
        /// when the frame advances.
        /// </summary>
        private int currHoldFrame;
        private int animationFrame;
        /// <summary>
        /// Because currHoldFrame is checked before it is incremented, the first frame shows for 5
        /// updates and every later frame for 6, so one full loop of 8 frames takes 48 updates.
        /// </summary>
        private int holdFrames = 5;
        private int animationFrames = 8;

        /// <summary>
        /// Frame sprite added to game.Components by the last unpaused Update. It is null until
        /// then, and it is removed at the start of the next Update or by Shutdown.
        /// </summary>
        private MapSprite activeSprite;

        public Vector2 MapPosition;
        public ResistJamGame.UnitHeading Heading = ResistJamGame.UnitHeading.S;
        /// <summary>
        /// Map units per second along the normalized heading. At 96 and a 1/60 s frame, the shot
        /// moves 1.6 units per update.
        /// </summary>
        public float VelocityPerSec = 96;
        public int LifetimeFrames = 120;


        /// <summary>
        /// Builds all frame sprites while MapPosition is still at the origin. Update overwrites
        /// their position, so setting MapPosition after construction is enough to place the shot.
        /// </summary>
        public CashStackShot(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;

            MapPosition = new Vector2(0f, 0f);

            BuildSpritesForHeading();
        }


        /// <summary>
        /// Every frame is a 16 by 16 cell in the sprite-sheet row at y 16, so frame i reads x = 336
        /// + 16 * i, running from 336 to 448. Heading is not read here, so every heading uses the
        /// same frames.
        /// </summary>
        private void BuildSpritesForHeading()
        {
            // BUILD ALL THE ANIMATE SPRITES

            cashStackSprites = new MapSprite[animationFrames];

            cashStackSprites[0] = new MapSprite(game);
            cashStackSprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[0].Dimensions = new int[] { 16, 16 };
            cashStackSprites[0].SourceRect = new Rectangle(336, 16, 16, 16);
            cashStackSprites[0].TintColor = Color.White;
            cashStackSprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[1] = new MapSprite(game);
            cashStackSprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[1].Dimensions = new int[] { 16, 16 };
            cashStackSprites[1].SourceRect = new Rectangle(352, 16, 16, 16);
            cashStackSprites[1].TintColor = Color.White;
            cashStackSprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[2] = new MapSprite(game);
            cashStackSprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[2].Dimensions = new int[] { 16, 16 };
            cashStackSprites[2].SourceRect = new Rectangle(368, 16, 16, 16);
            cashStackSprites[2].TintColor = Color.White;
            cashStackSprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[3] = new MapSprite(game);
            cashStackSprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[3].Dimensions = new int[] { 16, 16 };
            cashStackSprites[3].SourceRect = new Rectangle(384, 16, 16, 16);
            cashStackSprites[3].TintColor = Color.White;
            cashStackSprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[4] = new MapSprite(game);
            cashStackSprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[4].Dimensions = new int[] { 16, 16 };
            cashStackSprites[4].SourceRect = new Rectangle(400, 16, 16, 16);
            cashStackSprites[4].TintColor = Color.White;
            cashStackSprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[5] = new MapSprite(game);
            cashStackSprites[5].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[5].Dimensions = new int[] { 16, 16 };
            cashStackSprites[5].SourceRect = new Rectangle(416, 16, 16, 16);
            cashStackSprites[5].TintColor = Color.White;
            cashStackSprites[5].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[5].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[6] = new MapSprite(game);
            cashStackSprites[6].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[6].Dimensions = new int[] { 16, 16 };
            cashStackSprites[6].SourceRect = new Rectangle(432, 16, 16, 16);
            cashStackSprites[6].TintColor = Color.White;
            cashStackSprites[6].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[6].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            cashStackSprites[7] = new MapSprite(game);
            cashStackSprites[7].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            cashStackSprites[7].Dimensions = new int[] { 16, 16 };
            cashStackSprites[7].SourceRect = new Rectangle(448, 16, 16, 16);
            cashStackSprites[7].TintColor = Color.White;
            cashStackSprites[7].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            cashStackSprites[7].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
        }


        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused ==  true) { return; }

            // Unregister the previous frame before adding the new one, so that after this update
            // only the newly chosen frame is registered.
            if (activeSprite != null)
            {
                game.Components.Remove(activeSprite);
            }

            Move(gameTime);

            // Trace from the start: updates 1 to 5 raise currHoldFrame to 5 and keep frame 0.
            // Update 6 sees 5, resets it to 0 and moves to frame 1. After frame 7 the index wraps
            // back to 0.
            if(currHoldFrame >= holdFrames)
            {
                currHoldFrame = 0;

                animationFrame++;
                if(animationFrame >= animationFrames)
                {
                    animationFrame = 0;
                }
            }
            else
            { 
                currHoldFrame++;
            }

            activeSprite = cashStackSprites[animationFrame];
            activeSprite.MapPosition = MapPosition;

            game.Components.Add(activeSprite);
        }

        public void Startup()
        {
        }

        /// <summary>
        /// Only activeSprite is ever registered by Update, so removing it unregisters everything
        /// this shot added.
        /// </summary>
        public void Shutdown()
        {
            if (activeSprite != null)
            {
                game.Components.Remove(activeSprite);
            }
        }

        /// <summary>
        /// Picks the game's direction vector for Heading and scales it to unit length. It then
        /// multiplies by VelocityPerSec and the elapsed seconds, so the speed per second does not
        /// depend on frame rate.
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

            // Example: a diagonal vector of (1, 1) normalizes to about (0.707, 0.707). At 96 per
            // second and 1/60 s, the step is about (1.13, 1.13), the same 1.6 length as a straight
            // move.
            Vector2 moveAmount = unitVector * VelocityPerSec * (float)gameTime.ElapsedGameTime.TotalSeconds;
            MapPosition += moveAmount;

        }

    }

}
