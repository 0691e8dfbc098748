/*
 * Tracks active large explosion puffs in a list. AddExplosionPuff creates one at a map position
 * and registers both its sprites and the puff itself. Each unpaused Update retires the puffs whose
 * animation has finished by unregistering them and their sprites. Shutdown retires every puff
 * regardless of progress.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class LargeExplosionPuffManager : GameComponent
    {
        private ResistJamGame game;
        private List<LargeExplosionPuff> ExplosionPuffs = new List<LargeExplosionPuff>();

        public LargeExplosionPuffManager(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            if (ExplosionPuffs.Count > 0)
            {
                // Iterates from the end so that removing an item does not skip the next one.
                for (int i = (ExplosionPuffs.Count - 1); i >= 0; i--)
                {
                    if (ExplosionPuffs[i].AnimationPlayingDone)
                    {
                        game.Components.Remove(ExplosionPuffs[i]);
                        ExplosionPuffs[i].Shutdown();
                        ExplosionPuffs[i] = null;
                        ExplosionPuffs.RemoveAt(i);
                    }
                }
            }

        }

        public void AddExplosionPuff(Vector2 newMapPosition)
        {
            LargeExplosionPuff tempExplosionPuff = new LargeExplosionPuff(game);
            tempExplosionPuff.MapPosition = newMapPosition;
            // Cleared explicitly so the new puff is not treated as finished before it has played.
            tempExplosionPuff.AnimationPlayingDone = false;
            tempExplosionPuff.Startup();
            ExplosionPuffs.Add(tempExplosionPuff);
            game.Components.Add(tempExplosionPuff);

        }

        public void Startup()
        {
        }

        public void Shutdown()
        {
            if (ExplosionPuffs.Count > 0)
            {

                for (int i = (ExplosionPuffs.Count - 1); i >= 0; i--)
                {

                    game.Components.Remove(ExplosionPuffs[i]);

                    ExplosionPuffs[i].Shutdown();
                    ExplosionPuffs[i] = null;
                    ExplosionPuffs.RemoveAt(i);
                }

            }
        }

    }
}
