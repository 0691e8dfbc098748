/*
 * Plays a one-shot, 16-frame explosion animation using 48x48 sprites, driven the same way as the
 * small puff. The manager sets MapPosition, calls Startup, and removes the puff once
 * AnimationPlayingDone is true. Each unpaused Update hides the current frame, advances the hold
 * and frame counters, and shows the resulting sprite at MapPosition. Once the flag is set, the
 * next Update leaves every sprite hidden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class LargeExplosionPuff : GameComponent
    {
        private ResistJamGame game;
        private int holdFrames = 1;
        private int animationFrames = 16;
        private MapSprite[] explosionPuffSprites;
        private int currHoldFrame;
        private int animationFrame;

        public Vector2 MapPosition;
        /// <summary>
        /// Becomes true once the final frame's hold has run out; the manager polls it to decide
        /// removal.
        /// </summary>
        public bool AnimationPlayingDone;

        public LargeExplosionPuff(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
            MapPosition = new Vector2(0, 0);
            BuildSprites();
        }

        private void BuildSprites()
        {
            explosionPuffSprites = new MapSprite[animationFrames];
            for (int i = 0; i < explosionPuffSprites.Length; i++)
            {

                // Frames are read from a 4x4 grid starting at y 688. For example, frame 5 gives
                // column 1 and row 1, so its source rectangle is (48, 736, 48, 48).
                int offsetX = (i % 4) * 48;
                int offsetY = (i / 4) * 48;

                explosionPuffSprites[i] = new MapSprite(game);
                explosionPuffSprites[i].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                explosionPuffSprites[i].Dimensions = new int[] { 48, 48};
                explosionPuffSprites[i].SourceRect = new Rectangle(offsetX, 688 + offsetY, 48, 48);
                explosionPuffSprites[i].TintColor = Color.White;
                explosionPuffSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                explosionPuffSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                explosionPuffSprites[i].Visible = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            // Hiding happens before the done check, so the last shown frame disappears on the
            // update after completion.
            if (explosionPuffSprites[animationFrame].Visible) { explosionPuffSprites[animationFrame].Visible = false; }

            if (AnimationPlayingDone) { return; }

            // With holdFrames 1, the counter alternates between 0 and 1, so the frame advances on
            // every second update. At the last frame, the done flag is set instead of advancing.
            if (currHoldFrame >= holdFrames)
            {
                currHoldFrame = 0;
                if (animationFrame < (animationFrames - 1))
                {
                    animationFrame++;
                }
                else
                {
                    AnimationPlayingDone = true;
                }
            }
            else
            {
                currHoldFrame++;
            }

            if (!explosionPuffSprites[animationFrame].Visible)
            {
                explosionPuffSprites[animationFrame].Visible = true;
                explosionPuffSprites[animationFrame].MapPosition = MapPosition;
            }

        }

        public void Startup()
        {
            for (int i = 0; i < explosionPuffSprites.Length; i++)
            {
                game.Components.Add(explosionPuffSprites[i]);
            }

        }

        public void Shutdown()
        {
            for (int i = 0; i < explosionPuffSprites.Length; i++)
            {
                game.Components.Remove(explosionPuffSprites[i]);
            }

        }
    }
}
