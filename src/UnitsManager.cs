/*
 * Spawns the level's enemy and obstacle units from a tile layer file and handles their collisions.
 * LoadUnitsFromTileMap reads the file through a TileMapLayer and creates a unit at the centre of
 * each cell that holds one of four unit tile numbers. Startup and Shutdown start or stop each unit
 * and add it to or remove it from game.Components. Each unpaused Update checks the player against
 * wooden logs, and CheckPlayerShotHits takes a shot position and destroys or stuns a turret or gun
 * boat. The unit arrays are null until LoadUnitsFromTileMap runs, so it must come before the other
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace IxteRen
{
    public class UnitsManager : GameComponent
    {
        private ResistJamGame game;

        /// <summary>
        /// Not added to game.Components here, so it is only read for its tile numbers and is not
        /// drawn.
        /// </summary>
        private TileMapLayer unitsLayer;

        private StaticTurret[] staticTurrets;

        private WoodenLog[] woodenLogs;

        private StaticGunBoat[] staticGunBoats;

        private GunBoat[] gunBoats;

        /// <summary>
        /// Hit radii in map pixels, compared with the straight-line distance between a position and
        /// a unit's MapPosition.
        /// </summary>
        private float staticTurretHitRange = 24;
        private float woodenLogHitRange = 16;
        private float staticGunBoatHitRange = 24;
        private float gunBoatHitRange = 24;

        public UnitsManager(ResistJamGame newGame)
            : base(newGame)
        {
            game = newGame;
        }

        public override void Update(GameTime gameTime)
        {
            if (game.GamePaused)
            {
                return;
            }

            // Only wooden logs are checked against the player here; shots are checked when
            // CheckPlayerShotHits is called.
            HandlePlayerWoodenLogHits();
        }

        public void LoadUnitsFromTileMap(string unitsLayerFilename)
        {
            unitsLayer = new TileMapLayer(game, game.LayerWidth, game.LayerHeight, game.TileWidthPixels, game.TileHeightPixels);
            unitsLayer.LoadTileMapLayer(unitsLayerFilename);

            List<StaticTurret> tempStaticTurrets = new List<StaticTurret>();
            List<WoodenLog> tempWoodenLogs = new List<WoodenLog>();
            List<GunBoat> tempGunBoats = new List<GunBoat>();
            List<StaticGunBoat> tempStaticGunBoats = new List<StaticGunBoat>();

            for (int i = 0; i < unitsLayer.TileNrs.Length; i++)
            {
                StaticTurret staticTurret;
                WoodenLog woodenLog;
                GunBoat gunBoat;
                StaticGunBoat staticGunBoat;

                int tileNr = unitsLayer.TileNrs[i];
                // Converts the flat row-major index to the centre pixel of its cell. For example,
                // with LayerWidth 30 and 16-pixel tiles, index 65 is column 5, row 2, which gives
                // (88, 40).
                int pixelX = (i % game.LayerWidth) * game.TileWidthPixels + (game.TileWidthPixels / 2);
                int pixelY = (i / game.LayerWidth) * game.TileHeightPixels + (game.TileHeightPixels / 2);

                // Cells holding any other tile number spawn nothing.
                if (tileNr == (int)TileIndices.StaticTurret)
                {
                    staticTurret = new StaticTurret(game);
                    staticTurret.MapPosition = new Vector2(pixelX, pixelY);
                    staticTurret.Health = 100f;
                    staticTurret.Visible = true;
                    tempStaticTurrets.Add(staticTurret);
                }
                else if (tileNr == (int)TileIndices.WoodenLog)
                {
                    woodenLog = new WoodenLog(game);
                    woodenLog.MapPosition = new Vector2(pixelX, pixelY);
                    woodenLog.Health = 100f;
                    // Logs and gun boats get a speed, while turrets and static gun boats do not.
                    woodenLog.VelocityPerSec = 48;
                    woodenLog.Visible = true;
                    tempWoodenLogs.Add(woodenLog);
                }
                else if (tileNr == (int)TileIndices.GunBoat)
                {
                    gunBoat = new GunBoat(game);
                    gunBoat.MapPosition = new Vector2(pixelX, pixelY);
                    gunBoat.Health = 100f;
                    gunBoat.VelocityPerSec = 48;
                    gunBoat.Visible = true;
                    tempGunBoats.Add(gunBoat);
                }
                else if (tileNr == (int)TileIndices.StaticGunBoat)
                {
                    staticGunBoat = new StaticGunBoat(game);
                    staticGunBoat.MapPosition = new Vector2(pixelX, pixelY);
                    staticGunBoat.Health = 100f;
                    staticGunBoat.Visible = true;
                    tempStaticGunBoats.Add(staticGunBoat);
                }

                staticTurrets = tempStaticTurrets.ToArray();
                woodenLogs = tempWoodenLogs.ToArray();
                gunBoats = tempGunBoats.ToArray();
                staticGunBoats = tempStaticGunBoats.ToArray();
            }
        }

        public void Startup()
        {
            for (int i = 0; i < staticTurrets.Length; i++)
            {
                staticTurrets[i].Startup();
                game.Components.Add(staticTurrets[i]);
            }

            for (int i = 0; i < woodenLogs.Length; i++)
            {
                woodenLogs[i].Startup();
                game.Components.Add(woodenLogs[i]);
            }

            for (int i = 0; i < gunBoats.Length; i++)
            {
                gunBoats[i].Startup();
                game.Components.Add(gunBoats[i]);
            }

            for (int i = 0; i < staticGunBoats.Length; i++)
            {
                staticGunBoats[i].Startup();
                game.Components.Add(staticGunBoats[i]);
            }
        }

        public void Shutdown()
        {
            // Mirrors Startup, and the arrays keep their units afterwards.
            for (int i = 0; i < staticTurrets.Length; i++)
            {
                staticTurrets[i].Shutdown();
                game.Components.Remove(staticTurrets[i]);
            }

            for (int i = 0; i < woodenLogs.Length; i++)
            {
                woodenLogs[i].Shutdown();
                game.Components.Remove(woodenLogs[i]);
            }

            for (int i = 0; i < gunBoats.Length; i++)
            {
                gunBoats[i].Shutdown();
                game.Components.Remove(gunBoats[i]);
            }

            for (int i = 0; i < staticGunBoats.Length; i++)
            {
                staticGunBoats[i].Shutdown();
                game.Components.Remove(staticGunBoats[i]);
            }
        }

        /// <summary>
        /// Checks turrets, then gun boats, then static gun boats, and returns true at the first
        /// live unit in range, so one call affects at most one unit; wooden logs are not checked.
        /// With stunOnly the unit is stunned and keeps its health; otherwise an explosion is
        /// spawned at its position and its health is set to 0.
        /// </summary>
        public bool CheckPlayerShotHits(Vector2 shotPosition, bool stunOnly)
        {
            for (int i = staticTurrets.Length - 1; i >= 0; i--)
            {
                // Units at 0 health or below are already destroyed and can no longer be hit.
                if(staticTurrets[i].Health <= 0)
                {
                    continue;
                }

                Vector2 diff = shotPosition - staticTurrets[i].MapPosition;

                // For example, a shot at (100, 100) and a turret at (110, 120) are sqrt(100 + 400)
                // ≈ 22.4 pixels apart, which is inside the 24-pixel range.
                if (diff.Length() <= staticTurretHitRange)
                {
                    if(!stunOnly)
                    {
                        game.LargeExplosionPuffManager.AddExplosionPuff(staticTurrets[i].MapPosition);
                        staticTurrets[i].Health = 0;
                    }
                    else
                    {
                        staticTurrets[i].Stun();
                    }
                    
                    return true;
                }
            }

            for (int i = gunBoats.Length - 1; i >= 0; i--)
            {
                if (gunBoats[i].Health <= 0)
                {
                    continue;
                }

                Vector2 diff = shotPosition - gunBoats[i].MapPosition;

                if (diff.Length() <= gunBoatHitRange)
                {
                    if (!stunOnly)
                    {
                        game.LargeExplosionPuffManager.AddExplosionPuff(gunBoats[i].MapPosition);
                        gunBoats[i].Health = 0;
                    }
                    else
                    {
                        gunBoats[i].Stun();
                    }

                    return true;
                }
            }

            for (int i = staticGunBoats.Length - 1; i >= 0; i--)
            {
                if (staticGunBoats[i].Health <= 0)
                {
                    continue;
                }

                Vector2 diff = shotPosition - staticGunBoats[i].MapPosition;

                if (diff.Length() <= gunBoatHitRange)
                {
                    if (!stunOnly)
                    {
                        game.LargeExplosionPuffManager.AddExplosionPuff(staticGunBoats[i].MapPosition);
                        staticGunBoats[i].Health = 0;
                    }
                    else
                    {
                        staticGunBoats[i].Stun();
                    }

                    return true;
                }
            }

            // No live turret or boat was in range of the shot.
            return false;
        }

        /// <summary>
        /// Runs on every unpaused update. Unlike the shot check, it does not stop at the first hit,
        /// so several logs can hit the player in one update.
        /// </summary>
        public void HandlePlayerWoodenLogHits()
        {
            for (int i = 0; i < woodenLogs.Length; i++)
            {
                if (woodenLogs[i].Health <= 0)
                {
                    continue;
                }

                Vector2 diff = game.PlayerCharacter.MapPosition - woodenLogs[i].MapPosition;

                if (diff.Length() <= woodenLogHitRange)
                {
                    //Destroy the wooden log and create a hit effect
                    game.Hit2.Play();
                    game.SmokePuffManager.AddSmokePuff(woodenLogs[i].MapPosition);
                    // Zero health makes the check above skip this log on later updates, so it
                    // damages the player only once while its health stays at 0.
                    woodenLogs[i].Health = 0;

                    //Reduce the player's health
                    if (!game.IngameUI.IsLevelStarting && !game.IngameUI.IsLevelEnding)
                    {
                        game.PlayerHealthPercent -= game.PlayerSmallHitHealthDropPercent;

                        // Clamped so health stays at zero or above. For example, 10 percent minus
                        // a 25 percent drop gives -15, which is stored as 0.
                        if (game.PlayerHealthPercent <= 0)
                        {
                            game.PlayerHealthPercent = 0;
                        }
                    }
                }
            }
        }
    }
}
