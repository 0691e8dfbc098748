/*
 * Runs one fixed enemy turret that faces the player and fires straight at them while they are
 * within 240 pixels. Update hides the frame on show and returns if the turret is dead. Otherwise
 * it runs Think or counts down a stun, then shows the frame Think chose at MapPosition. Think aims
 * through an eight-way angle split and hands shots to the game's enemy shot manager. Startup and
 * Shutdown add and remove all eight frame sprites from the game's components.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen {
    public class StaticTurret : GameComponent {

        private ResistJamGame game;
        private MapSprite[] unitSprites;
        public ResistJamGame.UnitHeading Heading = ResistJamGame.UnitHeading.S;
        int animationFrame = 0;
        /// <summary>
        /// Think calls skipped between shots while in range. After a shot the counter is reset to
        /// 150 and counted down one per call, so at 60 calls a second a shot leaves about every 2.5
        /// seconds.
        /// </summary>
        int shotInterval = 150;
        int shotIntervalCounter = 0;
        public Vector2 MapPosition = new Vector2(0.0f, 0.0f);
        public float Health = 100.0f;
        public bool Visible = true;
        /// <summary>
        /// Updates left during which Think is skipped; Stun fills it and Update counts it down by
        /// one each unpaused Update.
        /// </summary>
        public int StunCounter = 0;
        public int StunFrames = 240;

        public StaticTurret(ResistJamGame newGame) : base(newGame) {
            
            this.game = newGame;


            this.BuildSpritesForHeading();
        }

        private void BuildSpritesForHeading() {
            // Eight frames cut side by side from the sheet row at y 640, 48 pixels apart: index 0
            // N, 1 NE, 2 E, 3 SE, 4 S, 5 SW, 6 W, 7 NW, matching the choices in Think.
            this.unitSprites = new MapSprite[8];
            this.unitSprites[0] = new MapSprite(this.game);
            // These positions are the ones at construction; Update moves the shown frame to
            // MapPosition before making it visible.
            this.unitSprites[0].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[0].Dimensions = new int[] { 48, 48 };
            this.unitSprites[0].SourceRect = new Rectangle(0, 640, 48, 48);
            this.unitSprites[0].TintColor = Color.White;
            this.unitSprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[0].Visible = false;
            this.unitSprites[1] = new MapSprite(this.game);
            this.unitSprites[1].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[1].Dimensions = new int[] { 48, 48 };
            this.unitSprites[1].SourceRect = new Rectangle(48, 640, 48, 48);
            this.unitSprites[1].TintColor = Color.White;
            this.unitSprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[1].Visible = false;
            this.unitSprites[2] = new MapSprite(this.game);
            this.unitSprites[2].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[2].Dimensions = new int[] { 48, 48 };
            this.unitSprites[2].SourceRect = new Rectangle(96, 640, 48, 48);
            this.unitSprites[2].TintColor = Color.White;
            this.unitSprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[2].Visible = false;
            this.unitSprites[3] = new MapSprite(this.game);
            this.unitSprites[3].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[3].Dimensions = new int[] { 48, 48 };
            this.unitSprites[3].SourceRect = new Rectangle(144, 640, 48, 48);
            this.unitSprites[3].TintColor = Color.White;
            this.unitSprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[3].Visible = false;
            this.unitSprites[4] = new MapSprite(this.game);
            this.unitSprites[4].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[4].Dimensions = new int[] { 48, 48 };
            this.unitSprites[4].SourceRect = new Rectangle(192, 640, 48, 48);
            this.unitSprites[4].TintColor = Color.White;
            this.unitSprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[4].Visible = false;
            this.unitSprites[5] = new MapSprite(this.game);
            this.unitSprites[5].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[5].Dimensions = new int[] { 48, 48 };
            this.unitSprites[5].SourceRect = new Rectangle(240, 640, 48, 48);
            this.unitSprites[5].TintColor = Color.White;
            this.unitSprites[5].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[5].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[5].Visible = false;
            this.unitSprites[6] = new MapSprite(this.game);
            this.unitSprites[6].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[6].Dimensions = new int[] { 48, 48 };
            this.unitSprites[6].SourceRect = new Rectangle(288, 640, 48, 48);
            this.unitSprites[6].TintColor = Color.White;
            this.unitSprites[6].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[6].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[6].Visible = false;
            this.unitSprites[7] = new MapSprite(this.game);
            this.unitSprites[7].MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprites[7].Dimensions = new int[] { 48, 48 };
            this.unitSprites[7].SourceRect = new Rectangle(336, 640, 48, 48);
            this.unitSprites[7].TintColor = Color.White;
            this.unitSprites[7].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprites[7].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprites[7].Visible = false;
            // All frames start hidden except the current one, frame 0.
            this.unitSprites[this.animationFrame].Visible = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (this.game.GamePaused == true) { return; }

            // Hiding the current frame before Think lets Think switch the index freely; only the
            // newly chosen frame is shown again below.
            if (this.unitSprites[this.animationFrame].Visible == true) { this.unitSprites[this.animationFrame].Visible = false; }
            // A dead turret returns with its frame hidden, so it disappears but stays in the
            // game's components.
            if (this.Health <= 0) { return; }
            // While stunned, the turret neither turns nor fires, and its shot countdown is frozen
            // until the stun ends.
            if (this.StunCounter <= 0)
            {
                this.Think(gameTime);
            } else {
                this.StunCounter--;
            }
            if (this.unitSprites[this.animationFrame].Visible == false && this.Visible == true) {
                this.unitSprites[this.animationFrame].MapPosition = this.MapPosition;
                this.unitSprites[this.animationFrame].Visible = true;
            }

        }

        public void Startup() {
            // Indices 0 to 7 cover all eight frames built above.
            for (int i = 0; i <= 7; i++) {
                this.game.Components.Add(this.unitSprites[i]);
            }

        }

        public void Shutdown() {
            for (int i = 0; i <= 7; i++) {
                this.game.Components.Remove(this.unitSprites[i]);
            }
        }

        private void Think(GameTime gameTime) {

            // No jitter is added, so range, facing and shot direction all use the exact offset to
            // the player.
            Vector2 difference = this.game.PlayerCharacter.MapPosition - this.MapPosition;


            float playerDistance = difference.Length();

            // Outside 240 pixels, the turret keeps its last frame and its shot countdown pauses.
            if (playerDistance <= 240) {

                // Atan2 returns -180 to 180 degrees, and the split treats positive y as south.
                // Offset (100, 100) gives 45 degrees, frame 3 (SE). Offset (-100, 0) gives 180,
                // which matches no range above and falls to W.
                float angle = (float)Math.Atan2(difference.Y, difference.X);
                angle = (float)(angle * 180.0f / Math.PI);
                if (angle >= -30 && angle < 30) {
                    this.animationFrame = 2; this.Heading = ResistJamGame.UnitHeading.E;
                } else if (angle >= 30 && angle < 60) {
                    this.animationFrame = 3; this.Heading = ResistJamGame.UnitHeading.SE;
                } else if (angle >= 60 && angle < 120) {
                    this.animationFrame = 4; this.Heading = ResistJamGame.UnitHeading.S;
                } else if (angle >= 120 && angle < 150) {
                    this.animationFrame = 5; this.Heading = ResistJamGame.UnitHeading.SW;
                } else if (angle <= -30 && angle > -60) {
                    this.animationFrame = 1; this.Heading = ResistJamGame.UnitHeading.NE;
                } else if (angle <= -60 && angle > -120) {
                    this.animationFrame = 0; this.Heading = ResistJamGame.UnitHeading.N;
                } else if (angle <= -120 && angle > -150) {
                    this.animationFrame = 7; this.Heading = ResistJamGame.UnitHeading.NW;
                } else {
                    this.animationFrame = 6; this.Heading = ResistJamGame.UnitHeading.W;
                }

                // A counter of 0 fires at once, so a fresh turret shoots on its first call in
                // range.
                if (this.shotIntervalCounter > 0) { this.shotIntervalCounter--; } else {
                    this.shotIntervalCounter = this.shotInterval;
                    // The shot starts 24 pixels out, half the sprite width, along the unit
                    // direction to the player. Its speed argument is 96 + 8 * CurrentLevel, so
                    // level 2 gives 112.
                    difference.Normalize();
                    this.game.EnemyShotManager.AddEnemyShot(this.MapPosition + 24.0f * difference, difference, 96.0f + this.game.CurrentLevel * 8, 96);
                    this.game.Shoot6.Play();
                }

            }



        }

        /// <summary>
        /// Sets the stun to StunFrames unpaused Updates; calling it again restarts the stun rather
        /// than extending it.
        /// </summary>
        public void Stun() {
            this.StunCounter = this.StunFrames;
        }

    }
}
