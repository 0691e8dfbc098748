/*
 * Keeps the list of live smoke puff components. AddSmokePuff creates and starts one at a map
 * position and registers it with the game, and each unpaused Update unregisters, shuts down and
 * drops the puffs whose animation has finished. Shutdown tears down every remaining puff, finished
 * or not, and leaves the list empty.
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
    public class SmokePuffManager : GameComponent
    {
        private ResistJamGame game;

        private List<SmokePuff> smokePuffs = new List<SmokePuff>();

        public SmokePuffManager(ResistJamGame newGame)
            : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            // While paused, finished puffs stay registered and are only removed once play resumes.
            if (game.GamePaused)
            {
                return;
            }

            if (smokePuffs.Count > 0)
            {
                // Walks backwards so RemoveAt does not shift an unvisited puff into the slot just
                // checked.
                for (int i = smokePuffs.Count - 1; i >= 0; i--)
                {
                    if (smokePuffs[i].AnimationPlayingDone == true)
                    {
                        game.Components.Remove(smokePuffs[i]);
                        smokePuffs[i].Shutdown();
                        smokePuffs[i] = null;
                        smokePuffs.RemoveAt(i);
                    }
                }
            }
        }

        public void AddSmokePuff(Vector2 newMapPosition)
        {
            SmokePuff smokePuff = new SmokePuff(game);
            smokePuff.MapPosition = newMapPosition;
            // Cleared before Startup so the new puff is not culled by the next Update.
            smokePuff.AnimationPlayingDone = false;
            smokePuff.Startup();
            smokePuffs.Add(smokePuff);
            game.Components.Add(smokePuff);
        }

        public void Startup()
        {

        }

        public void Shutdown()
        {
            if (smokePuffs.Count > 0)
            {
                // Same backwards removal as Update, but applied to every puff regardless of its
                // animation state.
                for (int i = smokePuffs.Count - 1; i >= 0; i--)
                {
                    game.Components.Remove(smokePuffs[i]);
                    smokePuffs[i].Shutdown();
                    smokePuffs[i] = null;
                    smokePuffs.RemoveAt(i);
                }
            }
        }
    }
}
