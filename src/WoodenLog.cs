/*
 * Moves a log sprite back and forth along the x axis. It turns round when its leading edge would
 * reach a foreground tile or leave the 0 to 480 pixel width. Update hides its single sprite,
 * returns if health is gone, runs Think, then shows the sprite at MapPosition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen {
    public class WoodenLog : GameComponent {

        private ResistJamGame game;
        private MapSprite unitSprite;
        public ResistJamGame.UnitHeading Heading = ResistJamGame.UnitHeading.E;
        public Vector2 MapPosition = new Vector2(0.0f, 0.0f);
        public float Health = 100.0f;
        /// <summary>
        /// At 48 pixels per second and 1/60 second frames, the log moves 0.8 pixels per Update.
        /// </summary>
        public float VelocityPerSec = 48.0f;
        public bool Visible = true;

        public WoodenLog(ResistJamGame newGame) : base(newGame) {
            
            this.game = newGame;


            this.BuildSpritesForHeading();
        }

        private void BuildSpritesForHeading() {

            this.unitSprite = new MapSprite(this.game);
            this.unitSprite.MapPosition = new Vector2(this.MapPosition.X, this.MapPosition.Y);
            this.unitSprite.Dimensions = new int[] { 41, 22 };
            this.unitSprite.SourceRect = new Rectangle(480, 32, 41, 22);
            this.unitSprite.TintColor = Color.White;
            this.unitSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Secondary;
            this.unitSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            this.unitSprite.Visible = false;

        }

        public override void Update(GameTime gameTime)
        {
            if (this.game.GamePaused == true) { return; }

            if (this.unitSprite.Visible == true) { this.unitSprite.Visible = false; }
            if (this.Health <= 0) { return; }
            this.Think(gameTime);
            if (this.unitSprite.Visible == false && this.Visible == true) {
                this.unitSprite.MapPosition = this.MapPosition;
                this.unitSprite.Visible = true;
            }

        }

        public void Startup() {
            this.game.Components.Add(this.unitSprite);

        }

        public void Shutdown() {
            this.game.Components.Remove(this.unitSprite);
        }

        private void Think(GameTime gameTime) {
            float distFrame = (float)(this.VelocityPerSec * gameTime.ElapsedGameTime.TotalSeconds);

            if(this.Heading == ResistJamGame.UnitHeading.E) {
                // The leading edge is MapPosition.X plus half the 41-pixel width, which is 20
                // after integer division, plus the step. Heading E at X 459.5 with a 0.8 step
                // gives 459.5 + 20 + 0.8 = 480.3, cast to 480, so the log turns west and does not
                // move that frame.
                int newPosition = (int)(this.MapPosition.X + this.unitSprite.Dimensions[0] / 2 + distFrame);
                if(this.game.TileMap.FgLayer.GetTileNrFromPixels(newPosition, (int)this.MapPosition.Y) != -1 || newPosition >= 480) {
                    this.Heading = ResistJamGame.UnitHeading.W;
                } else {
                    this.MapPosition.X += (distFrame);
                }
            } else {
                // Any heading other than E is treated as westward, with the edge taken 20 pixels
                // left of the position.
                int newPosition = (int)(this.MapPosition.X - this.unitSprite.Dimensions[0] / 2 - distFrame);
                if(this.game.TileMap.FgLayer.GetTileNrFromPixels(newPosition, (int)this.MapPosition.Y) != -1 || newPosition < 0) {
                    this.Heading = ResistJamGame.UnitHeading.E;
                } else {
                    this.MapPosition.X -= (distFrame);
                }
            }
            // The sprite follows the new position here, and Update copies it again before showing
            // the sprite.
            this.unitSprite.MapPosition = this.MapPosition;

        }

    }
}
