/*
 * Represents one enemy projectile as a two-frame animation of 5x5 map sprites. The owning manager
 * sets MapPosition, direction, speed and lifetime, calls Startup to register the sprites with the
 * game, moves the shot each update, and calls Shutdown when it removes the shot. Each unpaused
 * Update hides the current frame's sprite, counts the lifetime down, advances the animation, and
 * then shows the chosen frame at the latest MapPosition, so the drawn sprite follows whatever
 * position the manager last wrote. Once LifetimeCounter reaches zero, the sprite is left hidden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class EnemyShot : GameComponent
    {
        private ResistJamGame game;
        /// <summary>
        /// Extra updates each frame is held for. With 1, every frame stays on screen for two
        /// updates, except frame 0 on the very first pass, which stays for one.
        /// </summary>
        private int holdFrames = 1;
        private int animationFrames = 2;
        private MapSprite[] enemyShotSprites;
        private int currHoldFrame;
        private int animationFrame;

        public Vector2 MapPosition = new Vector2(0, 0);
        public Vector2 NormalizedDirection = Vector2.One;

        public float VelocityPerSec = 96;
        /// <summary>
        /// Counted in updates, not seconds. It is decremented once per unpaused Update, and the
        /// manager removes the shot once it is zero or below.
        /// </summary>
        public int LifetimeCounter = 96;

        public EnemyShot(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
            BuildSprites();
        }

        private void BuildSprites()
        {
            enemyShotSprites = new MapSprite[animationFrames];
            for (int i = 0; i < animationFrames; i++)
            {
                enemyShotSprites[i] = new MapSprite(game);
                enemyShotSprites[i].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                enemyShotSprites[i].Dimensions = new int[] { 5, 5 };
                // Both frames sit side by side in one row of the sheet: frame 0 at x 32 and frame
                // 1 at x 37.
                enemyShotSprites[i].SourceRect = new Rectangle(32 + (i * 5), 0, 5, 5);
                enemyShotSprites[i].TintColor = Color.White;
                enemyShotSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                enemyShotSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                enemyShotSprites[i].Visible = false;
            }
            enemyShotSprites[animationFrame].Visible = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            // Hiding first and re-showing below keeps at most one sprite visible and refreshes its
            // position on every update.
            if (enemyShotSprites[animationFrame].Visible) { enemyShotSprites[animationFrame].Visible = false; }

            if (LifetimeCounter <= 0) { return; }
            
            LifetimeCounter--;

            if (currHoldFrame >= holdFrames)
            {
                currHoldFrame = 0;
                animationFrame++;
                if (animationFrame >= animationFrames) { animationFrame = 0; }
            }
            else
            {
                currHoldFrame++;
            }

            if (!enemyShotSprites[animationFrame].Visible)
            {
                enemyShotSprites[animationFrame].Visible = true;
                enemyShotSprites[animationFrame].MapPosition = MapPosition;
            }

        }

        public void Startup()
        {
            for (int i = 0; i < enemyShotSprites.Length; i++)
            {
                game.Components.Add(enemyShotSprites[i]);
            }
        }

        public void Shutdown()
        {
            for (int i = 0; i < enemyShotSprites.Length; i++)
            {
                game.Components.Remove(enemyShotSprites[i]);
            }

        }


    }
}
