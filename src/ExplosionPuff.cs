/*
 * Plays a one-shot, 16-frame explosion animation of 16x16 sprites at a fixed map position. The
 * manager sets MapPosition, calls Startup to register the sprites, and removes the puff once
 * AnimationPlayingDone turns true. Each unpaused Update hides the current frame, advances the hold
 * and frame counters, and shows the chosen sprite at MapPosition. After the flag is set, the next
 * Update only hides the sprite and returns, so nothing is left drawn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class ExplosionPuff : GameComponent
    {
        private ResistJamGame game;
        private int holdFrames = 1;
        private int animationFrames = 16;
        private MapSprite[] explosionPuffSprites;
        private int currHoldFrame;
        private int animationFrame;

        public Vector2 MapPosition;
        /// <summary>
        /// Set in Update once the last frame's hold runs out; the owning manager polls it to know
        /// when to shut the puff down.
        /// </summary>
        public bool AnimationPlayingDone;

        public ExplosionPuff(ResistJamGame newGame) : base(newGame)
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
                explosionPuffSprites[i] = new MapSprite(game);
                explosionPuffSprites[i].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                explosionPuffSprites[i].Dimensions = new int[] { 16, 16 };
                // All 16 frames lie in one row at y 624, with frame i at x i*16.
                explosionPuffSprites[i].SourceRect = new Rectangle(i * 16, 624, 16, 16);
                explosionPuffSprites[i].TintColor = Color.White;
                explosionPuffSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                explosionPuffSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                // No frame starts visible, so nothing appears until the first Update places frame
                // 0 at the real MapPosition.
                explosionPuffSprites[i].Visible = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            if (explosionPuffSprites[animationFrame].Visible) { explosionPuffSprites[animationFrame].Visible = false; }

            if (AnimationPlayingDone) { return; }

            // With holdFrames 1, frame 0 shows for one update and later frames for two. The last
            // frame shows a third time on the update that sets the done flag, giving 32 visible
            // updates in all.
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
