/*
 * Runs one enemy gunboat that aims its turret at the player, fires at intervals and creeps toward
 * the player while within range. Update hides the hull and turret frames on show. Then, unless the
 * boat is dead, it runs Think or counts down a stun, and shows the frames Think may have picked at
 * MapPosition. Think reads the player's position from the game and hands shots to the game's enemy
 * shot manager. Startup and Shutdown add and remove all sixteen frame sprites from the game's
 * components.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen {
    public class GunBoat : GameComponent {

        private ResistJamGame game;
        /// <summary>
        /// Eight hull frames, one per heading: index 0 N, 1 NE, 2 E, 3 SE, 4 S, 5 SW, 6 W, 7 NW, as
        /// chosen in Think.
        /// </summary>
        private MapSprite[] bodySprites;
        private MapSprite[] turretSprites;
        int maxAnimationFrames = 8;
        public ResistJamGame.UnitHeading BoatHeading = ResistJamGame.UnitHeading.S;
        public ResistJamGame.UnitHeading TurretHeading = ResistJamGame.UnitHeading.S;
        int bodyAnimationFrame = 0;
        int turretAnimationFrame = 0;
        /// <summary>
        /// Think calls skipped between shots while in range. The counter is reset to 336 after a
        /// shot and counted down one per call, so there is one shot per 337 calls.
        /// </summary>
        int shotInterval = 336;
        int shotIntervalCounter = 0;
        public Vector2 MapPosition = new Vector2(0.0f, 0.0f);
        public float Health = 100.0f;
        public float VelocityPerSec = 1.0f;
        public bool Visible = true;
        /// <summary>
        /// Updates left with Think skipped; Stun fills it and Update counts it down by one.
        /// </summary>
        public int StunCounter = 0;
        public int StunFrames = 240;
        /// <summary>
        /// The scan counter runs 4, 3, 2, 1, 0 and a move is made at 0, so the boat moves on one
        /// call in five.
        /// </summary>
        int scanPlayerInterval = 4;
        int currentScanCounter = 0;

        public GunBoat(ResistJamGame newGame) : base(newGame) {
            
            this.game = newGame;


            this.BuildSpritesForHeading();
        }

        private void BuildSpritesForHeading() {
            // Frame i is cut at x = i * 48, so the eight hull frames lie side by side at y 880,
            // with the turret frames below at y 928. All start hidden; only the current frame of
            // each set is then shown.
            this.bodySprites = new MapSprite[this.maxAnimationFrames];
            for(int i = 0; i < this.maxAnimationFrames; i++) {
                this.bodySprites[i] = new MapSprite(this.game);
                this.bodySprites[i].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
                this.bodySprites[i].Dimensions = new int[] { 48, 48 };
                this.bodySprites[i].SourceRect = new Rectangle(i * 48, 880, 48, 48);
                this.bodySprites[i].TintColor = Color.White;
                this.bodySprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                this.bodySprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                this.bodySprites[i].Visible = false;
            }
            this.turretSprites = new MapSprite[this.maxAnimationFrames];
            for(int i = 0; i < this.maxAnimationFrames; i++) {
                this.turretSprites[i] = new MapSprite(this.game);
                this.turretSprites[i].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
                this.turretSprites[i].Dimensions = new int[] { 48, 48 };
                this.turretSprites[i].SourceRect = new Rectangle(i * 48, 928, 48, 48);
                this.turretSprites[i].TintColor = Color.White;
                this.turretSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                // Turret draws above the hull (SpritesTop over SpritesBottom).
                this.turretSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesTop;
                this.turretSprites[i].Visible = false;
            }
            this.bodySprites[this.bodyAnimationFrame].Visible = true;
            this.turretSprites[this.turretAnimationFrame].Visible = true;

        }

        public override void Update(GameTime gameTime)
        {
            if (this.game.GamePaused == true) { return; }

            // Both current frames are hidden before Think runs. If Think picks a new index, the
            // old frame stays hidden and only the new hull and turret frames are shown below.
            if (this.bodySprites[this.bodyAnimationFrame].Visible == true) { this.bodySprites[this.bodyAnimationFrame].Visible = false; }
            if (this.turretSprites[this.turretAnimationFrame].Visible == true) { this.turretSprites[this.turretAnimationFrame].Visible = false; }
            // A boat with no health returns here with both frames already hidden, so it vanishes
            // while staying a component.
            if (this.Health <= 0) { return; }
            if (this.StunCounter <= 0)
            {
                this.Think(gameTime);
            } else {
                this.StunCounter--;
            }
            if (this.bodySprites[this.bodyAnimationFrame].Visible == false && this.Visible == true) {
                this.bodySprites[this.bodyAnimationFrame].MapPosition = this.MapPosition;
                this.bodySprites[this.bodyAnimationFrame].Visible = true;
            }
            if (this.turretSprites[this.turretAnimationFrame].Visible == false && this.Visible == true) {
                this.turretSprites[this.turretAnimationFrame].MapPosition = this.MapPosition;
                this.turretSprites[this.turretAnimationFrame].Visible = true;
            }

        }

        public void Startup() {
            for (int i = 0; i < this.maxAnimationFrames; i++) {
                this.game.Components.Add(this.bodySprites[i]);
                this.game.Components.Add(this.turretSprites[i]);
            }

        }

        public void Shutdown() {
            for (int i = 0; i < this.maxAnimationFrames; i++) {
                this.game.Components.Remove(this.bodySprites[i]);
                this.game.Components.Remove(this.turretSprites[i]);
            }
        }

        private void Think(GameTime gameTime) {

            Vector2 difference = this.game.PlayerCharacter.MapPosition - this.MapPosition;
            Vector2 jitteredDifference = difference;


            // A fresh Random is made on each call. On .NET each one gets its own random seed, so
            // calls close together still give different jitter.
            Random gen = new Random();
            // Jitter is up to 48 pixels either way across and 24 up or down, so the jittered
            // distance is off by at most about 53.7 pixels. Near the 240 edge, the boat drifts in
            // and out of range between calls.
            Vector2 randomVector = new Vector2((float)((gen.NextDouble() - 0.5) * 32 * 3), (float)((gen.NextDouble() - 0.5) * 32 * 1.5));
            jitteredDifference += randomVector;
     

            float playerDistance = jitteredDifference.Length();

            if (playerDistance <= 240) {

                // Atan2 gives -180 to 180 degrees, and the split treats positive y as south. A
                // player straight below, offset (0, 100), gives 90 and frame 4 (S). Angles of 150
                // or more, or -150 or less, fall to the final W branch.
                float angle = (float)Math.Atan2(difference.Y, difference.X);
                angle = (float)(angle * 180.0f / Math.PI);
                if (angle >= -30 && angle < 30) {
                    this.turretAnimationFrame = 2; this.TurretHeading = ResistJamGame.UnitHeading.E;
                } else if (angle >= 30 && angle < 60) {
                    this.turretAnimationFrame = 3; this.TurretHeading = ResistJamGame.UnitHeading.SE;
                } else if (angle >= 60 && angle < 120) {
                    this.turretAnimationFrame = 4; this.TurretHeading = ResistJamGame.UnitHeading.S;
                } else if (angle >= 120 && angle < 150) {
                    this.turretAnimationFrame = 5; this.TurretHeading = ResistJamGame.UnitHeading.SW;
                } else if (angle <= -30 && angle > -60) {
                    this.turretAnimationFrame = 1; this.TurretHeading = ResistJamGame.UnitHeading.NE;
                } else if (angle <= -60 && angle > -120) {
                    this.turretAnimationFrame = 0; this.TurretHeading = ResistJamGame.UnitHeading.N;
                } else if (angle <= -120 && angle > -150) {
                    this.turretAnimationFrame = 7; this.TurretHeading = ResistJamGame.UnitHeading.NW;
                } else {
                    this.turretAnimationFrame = 6; this.TurretHeading = ResistJamGame.UnitHeading.W;
                }
                
                if (this.shotIntervalCounter > 0) { this.shotIntervalCounter--; } else {
                    this.shotIntervalCounter = this.shotInterval;
                    jitteredDifference.Normalize();
                    // The shot starts 24 pixels out, half the 48-pixel sprite, along the jittered
                    // direction, so it can miss. Its speed argument grows with the level: level 3
                    // gives 96 + 24 = 120.
                    this.game.EnemyShotManager.AddEnemyShot(this.MapPosition + 24.0f * jitteredDifference, jitteredDifference, 96.0f + this.game.CurrentLevel * 8, 96);
                    this.game.Shoot6.Play();
                }
            }


            // The hull turns and moves only between 96 and 240 pixels of jittered distance. Closer
            // in, the boat holds still but keeps shooting.
            if (playerDistance > 96 && playerDistance <= 240) {
                float angle = (float)Math.Atan2(difference.Y, difference.X);
                angle = (float)(angle * 180.0f / Math.PI);
                if(angle >= -30 && angle < 30) {
                    this.bodyAnimationFrame = 2; this.BoatHeading = ResistJamGame.UnitHeading.E;
                } else if (angle >= 30 && angle < 60) {
                    this.bodyAnimationFrame = 3; this.BoatHeading = ResistJamGame.UnitHeading.SE;
                } else if (angle >= 60 && angle < 120) {
                    this.bodyAnimationFrame = 4; this.BoatHeading = ResistJamGame.UnitHeading.S;
                } else if (angle >= 120 && angle < 150) {
                    this.bodyAnimationFrame = 5; this.BoatHeading = ResistJamGame.UnitHeading.SW;
                } else if (angle <= -30 && angle > -60) {
                    this.bodyAnimationFrame = 1; this.BoatHeading = ResistJamGame.UnitHeading.NE;
                } else if (angle <= -60 && angle > -120) {
                    this.bodyAnimationFrame = 0; this.BoatHeading = ResistJamGame.UnitHeading.N;
                } else if (angle <= -120 && angle > -150) {
                    this.bodyAnimationFrame = 7; this.BoatHeading = ResistJamGame.UnitHeading.NW;
                } else {
                    this.bodyAnimationFrame = 6; this.BoatHeading = ResistJamGame.UnitHeading.W;
                }

                if (this.currentScanCounter > 0) {
                    this.currentScanCounter--;
                } else {
                    this.currentScanCounter = this.scanPlayerInterval;

                    // The true difference cannot be zero here. The jittered distance is over 96
                    // and jitter adds at most about 53.7, so the player is at least about 42
                    // pixels away.
                    difference.Normalize();
                    // The step is VelocityPerSec times the frame time, applied on one call in
                    // five. At 1 pixel per second and 1/60 second frames, each move is about 0.017
                    // pixels.
                    float distFrame = (float)(this.VelocityPerSec * gameTime.ElapsedGameTime.TotalSeconds);
                    float dx = (difference.X) * distFrame;
                    float dy = (difference.Y) * distFrame;
                    Vector2 newPosition = new Vector2((this.MapPosition.X + dx), (this.MapPosition.Y + dy));
                    // Only the single point at the new MapPosition is tested. It must be where the
                    // foreground layer reports -1 and inside [0, 480) by [0, 4800); otherwise the
                    // boat stays put this turn.
                    if (this.game.TileMap.FgLayer.GetTileNrFromPixels((int)(newPosition.X), (int)(newPosition.Y)) == -1 &&
                        newPosition.X >= 0 && newPosition.X < 480 &&
                        newPosition.Y >= 0 && newPosition.Y < 4800
                    ) {
                      this.MapPosition.X += (dx);
                      this.MapPosition.Y += (dy);
                    }
                }
            }

        }

        /// <summary>
        /// Freezes the boat for StunFrames unpaused Updates; a second call restarts the count
        /// rather than adding to it.
        /// </summary>
        public void Stun() {
            this.StunCounter = this.StunFrames;
        }

    }
}
