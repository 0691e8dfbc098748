/*
 * Drives a stationary enemy boat that turns its turret toward the player and fires enemy shots
 * when the player is within roughly 240 map units. The body shows one randomly chosen frame for
 * its whole life, while Think picks the turret frame from the player's bearing on every unstunned
 * update. Each unpaused Update hides both sprites, stops there if Health is zero or below, runs
 * Think or counts down a stun, and then re-shows both sprites at MapPosition if Visible is true.
 * Shots are handed to the game's EnemyShotManager, which moves them and applies any damage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace IxteRen
{
    public class StaticGunBoat : GameComponent
    {
        private ResistJamGame game;

        /// <summary>
        /// Both sprite arrays hold this many frames. For the turret, the index maps to one of eight
        /// compass headings chosen in Think.
        /// </summary>
        private int maxAnimationFrames = 8;
        private MapSprite[] bodySprites;
        private MapSprite[] turretSprites;
        private int bodyAnimationFrame;
        private int turretAnimationFrame;
        /// <summary>
        /// Measured in in-range Think calls, not seconds. Think only runs while the boat is alive
        /// and unstunned.
        /// </summary>
        private int shotInterval = 120;
        private int shotIntervalCounter = 0;
        /// <summary>
        /// Stun applies StunFrames as the stun length. StunCounter counts it down once per unpaused
        /// update while Health is above zero.
        /// </summary>
        public int StunFrames = 240;
        public int StunCounter = 0;

        public Vector2 MapPosition = new Vector2(0, 0);
        public float Health = 100;

        /// <summary>
        /// Controls whether Update re-shows the sprites. When false, the boat is not drawn, but
        /// Think still runs and the boat can still fire.
        /// </summary>
        public bool Visible = true;

        public ResistJamGame.UnitHeading BoatHeading = ResistJamGame.UnitHeading.S;
        public ResistJamGame.UnitHeading TurretHeading = ResistJamGame.UnitHeading.S;

        public StaticGunBoat(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;
            BuildSpritesForHeading();
        }

        private void BuildSpritesForHeading()
        {

            bodySprites = new MapSprite[maxAnimationFrames];
            for (int i = 0; i < maxAnimationFrames; i++)
            {
                bodySprites[i] = new MapSprite(game);
                bodySprites[i].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                bodySprites[i].Dimensions = new int[] { 48, 48 };
                bodySprites[i].SourceRect = new Rectangle((i * 48), 880, 48, 48);
                bodySprites[i].TintColor = Color.White;
                bodySprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                bodySprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                bodySprites[i].Visible = false;
            }
            turretSprites = new MapSprite[maxAnimationFrames];
            for (int i = 0; i < maxAnimationFrames; i++)
            {
                turretSprites[i] = new MapSprite(game);
                turretSprites[i].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
                turretSprites[i].Dimensions = new int[] { 48, 48 };
                turretSprites[i].SourceRect = new Rectangle((i * 48), 928, 48, 48);
                turretSprites[i].TintColor = Color.White;
                turretSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                // Turret draws above the body (SpritesTop vs SpritesBottom).
                turretSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesTop;
                turretSprites[i].Visible = false;
            }
            
            System.Random r = new System.Random();
            // The body frame is chosen once here and never changed afterwards in this class, so
            // boats differ in appearance. The turret starts at frame 0.
            bodyAnimationFrame = r.Next(0, maxAnimationFrames);

            bodySprites[bodyAnimationFrame].Visible = true;
            turretSprites[turretAnimationFrame].Visible = true;

        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused) { return; };

            if (bodySprites[bodyAnimationFrame].Visible) { bodySprites[bodyAnimationFrame].Visible = false; }
            if (turretSprites[turretAnimationFrame].Visible) { turretSprites[turretAnimationFrame].Visible = false; }

            // A destroyed boat returns right after hiding both sprites, so it stays invisible and
            // stops thinking without being removed.
            if (Health <= 0) { return; }
            if (StunCounter <= 0){
                Think(gameTime);
            } else {
                StunCounter--;
            }

            if (!bodySprites[bodyAnimationFrame].Visible && Visible)
            {
                bodySprites[bodyAnimationFrame].MapPosition = MapPosition;
                bodySprites[bodyAnimationFrame].Visible = true;
            }

            if (!turretSprites[turretAnimationFrame].Visible && Visible)
            {
                turretSprites[turretAnimationFrame].MapPosition = MapPosition;
                turretSprites[turretAnimationFrame].Visible = true;
            }

        }

        public void Startup()
        {
            for (int i = 0; i < maxAnimationFrames; i++)
            {
                game.Components.Add(bodySprites[i]);
                game.Components.Add(turretSprites[i]);
            }
        }

        public void Shutdown()
        {
            for (int i = 0; i < maxAnimationFrames; i++)
            {
                game.Components.Remove(bodySprites[i]);
                game.Components.Remove(turretSprites[i]);
            }
        }

        private void Think(GameTime gameTime)
        {
            Vector2 tempPath = game.PlayerCharacter.MapPosition - MapPosition;
            Vector2 tempDistance = tempPath;
            Random r = new Random();
            // Adds jitter of up to ±48 on x and ±24 on y to the path, so the range test and the
            // shot direction vary randomly. The turret heading still uses the exact path.
            Vector2 randVector = new Vector2(
                        (float)((r.NextDouble() - 0.5) * 32 * 3),
                        (float)((r.NextDouble() - 0.5) * 16 * 3)
                        );
            tempDistance = tempDistance + randVector;
            // Because of the jitter, a player near the 240-unit edge counts as in range on some
            // updates and not on others.
            if (tempDistance.Length() <= 240)
            {
                float direction = (float)Math.Atan2(tempPath.Y, tempPath.X);
                Vector2 unitVectorPath = Vector2.Zero;
                                
                // Converts the bearing to degrees between -180 and 180. Positive y points south
                // here, so a player straight below at offset (0, 100) gives 90° and selects frame
                // 4, S.
                float angle = (float)((direction) * 180 / Math.PI);

                // Sectors are 60° wide for E, S and N and 30° for the diagonals. Angles of 150 and
                // above, or -150 and below, fall to the final else as W.
                if (angle >= -30 && angle < 30) { turretAnimationFrame = 2; TurretHeading = ResistJamGame.UnitHeading.E; }
                else if (angle >= 30 && angle < 60) { turretAnimationFrame = 3; TurretHeading = ResistJamGame.UnitHeading.SE; }
                else if (angle >= 60 && angle < 120) { turretAnimationFrame = 4; TurretHeading = ResistJamGame.UnitHeading.S; }
                else if (angle >= 120 && angle < 150) { turretAnimationFrame = 5; TurretHeading = ResistJamGame.UnitHeading.SW; }
                else if (angle <= -30 && angle > -60) { turretAnimationFrame = 1; TurretHeading = ResistJamGame.UnitHeading.NE; }
                else if (angle <= -60 && angle > -120) { turretAnimationFrame = 0; TurretHeading = ResistJamGame.UnitHeading.N; }
                else if (angle <= -120 && angle > -150) { turretAnimationFrame = 7; TurretHeading = ResistJamGame.UnitHeading.NW; }
                else { turretAnimationFrame = 6; TurretHeading = ResistJamGame.UnitHeading.W; }

                // The counter starts at 0, so the first in-range Think fires at once. After that
                // it is reset to 120 and counted down to 0, which puts 121 in-range, unstunned
                // updates between shots.
                if (shotIntervalCounter <= 0)
                {
                    shotIntervalCounter = shotInterval;
                    
                    unitVectorPath = tempDistance;
                    unitVectorPath.Normalize();
                    
                    // The shot spawns 24 units out along the jittered aim, with speed 96 plus 8
                    // per level (e.g. 120 units/sec at level 3) and a lifetime of 96 updates.
                    game.EnemyShotManager.AddEnemyShot(MapPosition + (unitVectorPath * 24),
                        unitVectorPath, (96 + (game.CurrentLevel * 8f)), 96);

                    game.Shoot6.Play();
                }
                else
                {
                    shotIntervalCounter--;
                }

            }

        }


        /// <summary>
        /// Freezes Think for StunFrames updates: the turret neither turns nor fires, and the shot
        /// interval counter pauses. Calling Stun again restarts the full count rather than adding
        /// to it.
        /// </summary>
        public void Stun()
        {
            StunCounter = StunFrames;

        }
    }
}
