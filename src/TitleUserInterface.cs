/*
 * Runs the title screen: a background, a bobbing title image, and three buttons (start, settings,
 * quit) picked with left/right and confirmed with one press. Startup registers the eight sprites
 * with the game, and Shutdown removes them. Update moves the cursor on a throttled schedule. On
 * confirm it acts at once, handing control to the game's mode methods or exiting. Otherwise it
 * animates the title and shows the on image of the selected button and the off image of the
 * others.
 */
namespace IxteRen {
    public class TitleUserInterface : Microsoft.Xna.Framework.GameComponent {
        ResistJamGame game;

        TextureScreenSprite bgSprite;
        TextureScreenSprite titleSprite;

        TextureScreenSprite startButtonOffSprite;
        TextureScreenSprite startButtonOnSprite;

        TextureScreenSprite settingsButtonOffSprite;
        TextureScreenSprite settingsButtonOnSprite;

        TextureScreenSprite quitButtonOffSprite;
        TextureScreenSprite quitButtonOnSprite;

        /// <summary>
        /// Selected button: 0 start, 1 settings, 2 quit; wrapped to stay in 0..2.
        /// </summary>
        int cursorIndex = 0;
        /// <summary>
        /// Angle in degrees for the title bob, stepping from 0 to 360 by one each Update.
        /// </summary>
        float sinusWaveCounter = 0f;

        /// <summary>
        /// Throttle for cursor moves: starting at the limit lets the first Update move the cursor,
        /// then moves are read once every 16 Updates.
        /// </summary>
        int inputCounter = 15;
        int inputMaxCounter = 15;

        public TitleUserInterface(ResistJamGame newGame) : base(newGame) {
            this.game = newGame;

            BuildUiSprites();

            // Every button shows its off image until the first Update applies the cursor.
            this.startButtonOffSprite.Visible = true;
            this.startButtonOnSprite.Visible = false;

            this.settingsButtonOffSprite.Visible = true;
            this.settingsButtonOnSprite.Visible = false;

            this.quitButtonOffSprite.Visible = true;
            this.quitButtonOnSprite.Visible = false;
        }

        void BuildUiSprites() {
            this.bgSprite = new TextureScreenSprite(this.game, this.game.TitleImageTexture);
            this.bgSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 480, 640);
            this.bgSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 480, 640);
            this.bgSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.titleSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.titleSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(670, 688, 352, 336);
            // Target Y 144 holds only until the first Update, which overwrites it with the bob
            // value between 16 and 20.
            this.titleSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(64, 144, 352, 336);
            this.titleSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.startButtonOffSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.startButtonOffSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(544, 304, 64, 16);
            // Buttons share y 592 and sit 68 pixels apart at x 140, 208 and 276; each button's off
            // and on images overlap exactly.
            this.startButtonOffSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(140, 592, 64, 16);
            this.startButtonOffSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.startButtonOnSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.startButtonOnSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(544, 320, 64, 16);
            this.startButtonOnSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(140, 592, 64, 16);
            this.startButtonOnSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.settingsButtonOffSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.settingsButtonOffSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(608, 304, 64, 16);
            this.settingsButtonOffSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 592, 64, 16);
            this.settingsButtonOffSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.settingsButtonOnSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.settingsButtonOnSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(608, 320, 64, 16);
            this.settingsButtonOnSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 592, 64, 16);
            this.settingsButtonOnSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.quitButtonOffSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.quitButtonOffSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(672, 304, 64, 16);
            this.quitButtonOffSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(276, 592, 64, 16);
            this.quitButtonOffSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.quitButtonOnSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.quitButtonOnSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(672, 320, 64, 16);
            this.quitButtonOnSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(276, 592, 64, 16);
            this.quitButtonOnSprite.TintColor = Microsoft.Xna.Framework.Color.White;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            if (this.game.GamePaused) {
                return;
            }

            Microsoft.Xna.Framework.Input.GamePadState currGpState = this.game.GetGamePadState();
            Microsoft.Xna.Framework.Input.KeyboardState kbState = Microsoft.Xna.Framework.Input.Keyboard.GetState();

            // Confirm is not throttled: it fires on any unpaused Update where A or the Down key is
            // held, and it is checked before cursor moves.
            if (currGpState.Buttons.A == Microsoft.Xna.Framework.Input.ButtonState.Pressed || kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down)) {
                this.game.MenuSelect1.Play();

                if (this.cursorIndex == 0) {
                    this.game.EndTitleMode();
                    // CurrentLevel is set after title mode ends and before StartShowInfoMode runs,
                    // so it is already 1 when that call is made.
                    this.game.CurrentLevel = 1;
                    this.game.StartShowInfoMode();
                }
                else if (this.cursorIndex == 1) {
                    this.game.EndTitleMode();
                    this.game.StartSettingsMode();
                }
                else if (this.cursorIndex == 2) {
                    this.game.Exit();
                }
                // Returning here skips the bob and the button refresh for this Update.
                return;
            }
            else if (this.inputCounter >= this.inputMaxCounter) {
                this.inputCounter = 0;
                // Left wins over right when both are held, through the else-if chain.
                if (currGpState.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    currGpState.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left)) {

                    this.game.MenuNav.Play();
                    this.cursorIndex--;
                    if (this.cursorIndex < 0) {
                        // Wraps from start to quit; moving right from quit wraps back to start.
                        this.cursorIndex = 2;
                    }
                }
                else if (currGpState.Buttons.B == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    currGpState.DPad.Right == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right)) {
                    this.game.MenuNav.Play();
                    this.cursorIndex++;
                    if (this.cursorIndex > 2) {
                        this.cursorIndex = 0;
                    }
                }
            }
            else {
                this.inputCounter++;
            }

            // The counter reaches 360 and is then reset to 0, so each cycle covers 361 Updates.
            if (this.sinusWaveCounter >= 360f) {
                this.sinusWaveCounter = 0f;
            }
            else {
                this.sinusWaveCounter += 1f;
            }

            // Example: counter 0 gives Y 16, 45 gives sin squared 0.5 and Y 18, and 90 gives Y 20.
            // Since sin squared repeats every 180 degrees, the title moves out and back twice per
            // cycle.
            float sinAngle = (float)(System.Math.Sin(this.sinusWaveCounter *
                System.Math.PI / 180.0));
            // TargetRect is a public field, so its Y can be assigned in place. The int cast
            // truncates, so Y reaches 20 only at or very near 90 and 270 degrees.
            this.titleSprite.TargetRect.Y = (int)(16 + 4 * (System.Math.Pow(sinAngle, 2.0)));

            this.startButtonOffSprite.Visible = false;
            this.startButtonOnSprite.Visible = false;
            this.settingsButtonOffSprite.Visible = false;
            this.settingsButtonOnSprite.Visible = false;
            this.quitButtonOffSprite.Visible = false;
            this.quitButtonOnSprite.Visible = false;

            // Exactly one button shows its on image; any cursor value other than 0 or 1 is treated
            // as quit.
            if (this.cursorIndex == 0) {
                this.startButtonOnSprite.Visible = true;
                this.settingsButtonOffSprite.Visible = true;
                this.quitButtonOffSprite.Visible = true;
            }
            else if (this.cursorIndex == 1) {
                this.startButtonOffSprite.Visible = true;
                this.settingsButtonOnSprite.Visible = true;
                this.quitButtonOffSprite.Visible = true;
            }
            else {
                this.startButtonOffSprite.Visible = true;
                this.settingsButtonOffSprite.Visible = true;
                this.quitButtonOnSprite.Visible = true;
            }
        }

        /// <summary>
        /// Registration order is background, title, then the three buttons' off and on images.
        /// </summary>
        public void Startup() {
            this.game.Components.Add(this.bgSprite);
            this.game.Components.Add(this.titleSprite);

            this.game.Components.Add(this.startButtonOffSprite);
            this.game.Components.Add(this.startButtonOnSprite);

            this.game.Components.Add(this.settingsButtonOffSprite);
            this.game.Components.Add(this.settingsButtonOnSprite);

            this.game.Components.Add(this.quitButtonOffSprite);
            this.game.Components.Add(this.quitButtonOnSprite);
        }

        /// <summary>
        /// Removes the same eight sprites Startup added; this component itself stays registered.
        /// </summary>
        public void Shutdown() {
            this.game.Components.Remove(this.bgSprite);
            this.game.Components.Remove(this.titleSprite);

            this.game.Components.Remove(this.startButtonOffSprite);
            this.game.Components.Remove(this.startButtonOnSprite);

            this.game.Components.Remove(this.settingsButtonOffSprite);
            this.game.Components.Remove(this.settingsButtonOnSprite);

            this.game.Components.Remove(this.quitButtonOffSprite);
            this.game.Components.Remove(this.quitButtonOnSprite);
        }
    }
}
