/*
 * Owns every live enemy shot. AddEnemyShot creates and registers a shot, and each unpaused Update
 * moves all shots, tests them against the player and retires the expired ones. A shot that hits
 * the player is given zero lifetime rather than being removed at once, so the next pass takes it
 * through the same retirement path. That path plays an explosion sound, spawns a small explosion
 * puff at the shot's position, and unregisters both the shot and its sprites. Damage to the player
 * is applied here, not in EnemyShot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace IxteRen
{
    public class EnemyShotManager : GameComponent
    {
        private ResistJamGame game;
        private List<EnemyShot> EnemyShots = new List<EnemyShot>();
        /// <summary>
        /// Distance in map units, measured between the player's and the shot's MapPosition, at or
        /// under which a shot counts as a hit.
        /// </summary>
        private float playerHitRange = 24;

        public EnemyShotManager(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            Move(gameTime);
        }

        /// <summary>
        /// The shot is registered twice: Startup adds its sprites to the game components, and the
        /// final Add registers the shot itself so its own Update runs. The direction is stored as
        /// given and is not normalized here.
        /// </summary>
        public void AddEnemyShot(Vector2 newMapPosition, Vector2 direction, float velocityPerSec, int lifetimeCounter)
        {
            EnemyShot tempEnemyShot = new EnemyShot(game);
            tempEnemyShot.MapPosition = newMapPosition;
            tempEnemyShot.NormalizedDirection = direction;
            tempEnemyShot.VelocityPerSec = velocityPerSec;
            tempEnemyShot.LifetimeCounter = lifetimeCounter;
            tempEnemyShot.Startup();
            EnemyShots.Add(tempEnemyShot);
            game.Components.Add(tempEnemyShot);
        }


        public void Startup()
        {
            
        }

        public void Shutdown()
        {
            if (EnemyShots.Count > 0)
            {

                // Walks backwards so that RemoveAt does not shift items still to be visited.
                for (int i = (EnemyShots.Count - 1); i >= 0; i--)
                {

                    game.Components.Remove(EnemyShots[i]);

                    EnemyShots[i].Shutdown();
                    EnemyShots[i] = null;
                    EnemyShots.RemoveAt(i);
                }

            }
        }

        public void Move(GameTime gameTime)
        {
            if (EnemyShots.Count > 0)
            {

                for (int i = (EnemyShots.Count - 1); i >= 0; i--)
                {

                    //If Shot is out of Lifetime, remove it
                    if (EnemyShots[i].LifetimeCounter <= 0)
                    {
                        game.Explode3.Play();

                        game.ExplosionPuffManager.AddExplosionPuff(EnemyShots[i].MapPosition);
                        game.Components.Remove(EnemyShots[i]);
                        EnemyShots[i].Shutdown();
                        EnemyShots[i] = null;
                        EnemyShots.RemoveAt(i);
                    }
                    else
                    {

                        Vector2 tempDirection = EnemyShots[i].NormalizedDirection;
                        // Speed is scaled by elapsed seconds. For example, 96 units/sec over a
                        // 1/60 s update moves the shot 1.6 units along its direction.
                        EnemyShots[i].MapPosition += tempDirection * (float)(EnemyShots[i].VelocityPerSec * gameTime.ElapsedGameTime.TotalSeconds);

                        Vector2 tempDistance = game.PlayerCharacter.MapPosition - EnemyShots[i].MapPosition;

                        if (tempDistance.Length() <= playerHitRange)
                        {
                            game.Hit2.Play();
                            // Zero lifetime sends the shot down the removal branch on the next
                            // Move, so a shot can damage the player only once.
                            EnemyShots[i].LifetimeCounter = 0;

                            // During the level start or end phases, shots still hit and vanish but
                            // deal no damage. Health is clamped so it never goes below zero.
                            if (!game.IngameUI.IsLevelStarting && !game.IngameUI.IsLevelEnding)
                            {
                                game.PlayerHealthPercent -= game.PlayerMediumHitHealthDropPercent;
                                if(game.PlayerHealthPercent <= 0)
                                {
                                    game.PlayerHealthPercent = 0;
                                }

                            }

                        }

                    }
                }

            }
        }


    }
}
