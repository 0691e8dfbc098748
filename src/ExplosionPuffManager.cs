/*
 * Keeps the list of active small explosion puffs, such as those spawned when enemy shots expire.
 * AddExplosionPuff creates, registers and tracks a new puff. Each unpaused Update removes every
 * puff whose animation has finished, unregistering both the puff and its sprites. Shutdown does
 * the same for all puffs, whatever their state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class ExplosionPuffManager : GameComponent
    {
        private ResistJamGame game;
        private List<ExplosionPuff> ExplosionPuffs = new List<ExplosionPuff>();

        public ExplosionPuffManager(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            if (ExplosionPuffs.Count > 0)
            {
                // Reverse iteration keeps the indices valid while finished puffs are removed from
                // the list.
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
            ExplosionPuff tempExplosionPuff = new ExplosionPuff(game);
            tempExplosionPuff.MapPosition = newMapPosition;
            tempExplosionPuff.AnimationPlayingDone = false;
            tempExplosionPuff.Startup();
            ExplosionPuffs.Add(tempExplosionPuff);
            // Registering the puff itself is what makes its Update run, so without this the
            // animation would never advance or finish.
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
