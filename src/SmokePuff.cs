/*
 * Plays a one-shot 16-frame smoke animation at a map position by showing one MapSprite per frame
 * in turn. The owner sets MapPosition and calls Startup to register the frame sprites. As Update
 * advances the frames, the owner can read AnimationPlayingDone; Shutdown unregisters the sprites.
 */
namespace IxteRen {
    public class SmokePuff : Microsoft.Xna.Framework.GameComponent {
        ResistJamGame game;

        MapSprite[] smokePuffSprites;

        /// <summary>
        /// Updates to wait between frame steps; with 1, each middle frame stays visible for two
        /// Updates.
        /// </summary>
        int holdFrames = 1;
        int animationFrames = 16;
        int currHoldFrame = 0;
        int animationFrame = 0;

        /// <summary>
        /// Copied into the current frame sprite each time it is shown, so moving the puff takes
        /// effect on the next Update.
        /// </summary>
        public Microsoft.Xna.Framework.Vector2 MapPosition;

        /// <summary>
        /// Set once the last frame has been held; the next Update hides that frame, and later
        /// Updates change nothing.
        /// </summary>
        public bool AnimationPlayingDone = false;

        public SmokePuff(ResistJamGame newGame) : base(newGame) {
            this.game = newGame;
            this.MapPosition = new Microsoft.Xna.Framework.Vector2(0, 0);
            // MapPosition is still (0,0) here, so every sprite starts at the origin; Update gives
            // each sprite its real position when it is shown.
            BuildSprites();
        }

        void BuildSprites() {
            this.smokePuffSprites = new MapSprite[this.animationFrames];
            for (int i = 0; i < this.smokePuffSprites.Length; i++) {
                this.smokePuffSprites[i] = new MapSprite(this.game);
                this.smokePuffSprites[i].MapPosition = new Microsoft.Xna.Framework.Vector2(this.MapPosition.X, this.MapPosition.Y);
                this.smokePuffSprites[i].Dimensions = new int[] { 16, 16 };
                // Frame i is the 16x16 cell at x = i*16 in the row at y = 608 (38*16), so frame 15
                // starts at x 240.
                this.smokePuffSprites[i].SourceRect = new Microsoft.Xna.Framework.Rectangle(i * 16, 38 * 16, 16, 16);
                this.smokePuffSprites[i].TintColor = Microsoft.Xna.Framework.Color.White;
                this.smokePuffSprites[i].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
                this.smokePuffSprites[i].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
                this.smokePuffSprites[i].Visible = false;
            }
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            if (this.game.GamePaused) {
                return;
            }

            // The current frame is hidden on every Update and shown again below if still current,
            // so at most one frame is visible at a time.
            if (this.smokePuffSprites[this.animationFrame].Visible) {
                this.smokePuffSprites[this.animationFrame].Visible = false;
            }

            if (this.AnimationPlayingDone) {
                return;
            }

            // Trace: frame 0 shows for one Update, frames 1-14 for two each, and frame 15 for
            // three, since the done flag is set while it is still shown; the puff lasts 32
            // Updates.
            if (this.currHoldFrame >= this.holdFrames) {
                this.currHoldFrame = 0;
                if (this.animationFrame < this.animationFrames - 1) {
                    this.animationFrame++;
                }
                else {
                    this.AnimationPlayingDone = true;
                }
            }
            else {
                this.currHoldFrame++;
            }

            if (!this.smokePuffSprites[this.animationFrame].Visible) {
                this.smokePuffSprites[this.animationFrame].Visible = true;
                // Vector2 is a struct, so this copies the position rather than linking to it.
                this.smokePuffSprites[this.animationFrame].MapPosition = this.MapPosition;
            }
        }

        /// <summary>
        /// All sprites start invisible, so registering them draws nothing until Update shows frame
        /// 0.
        /// </summary>
        public void Startup() {
            for (int i = 0; i < this.smokePuffSprites.Length; i++) {
                this.game.Components.Add(this.smokePuffSprites[i]);
            }
        }

        public void Shutdown() {
            for (int i = 0; i < this.smokePuffSprites.Length; i++) {
                this.game.Components.Remove(this.smokePuffSprites[i]);
            }
        }
    }
}
