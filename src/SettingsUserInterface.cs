/*
 * Shows a two-row settings screen over a background image and lets the player toggle music and
 * sound effects, which are flags stored on the game object. Startup adds the background and eight
 * option sprites to the game's component list, and Shutdown removes the same nine. Update reads
 * the gamepad and keyboard, moves a cursor between row 0 (music) and row 1 (sfx), flips the
 * matching flag on the game and asks the game to apply it. After any input it hides every option
 * sprite and shows one per row. Each shown sprite is the hovered or normal image by cursor, and
 * the on or off image by the game's current flag.
 */
namespace IxteRen {
    public class SettingsUserInterface : Microsoft.Xna.Framework.GameComponent {
        /// <summary>
        /// Source of the textures, sounds, input and music/sfx flags this screen reads and writes,
        /// and the host whose component list the sprites join.
        /// </summary>
        ResistJamGame game;

        TextureScreenSprite bgSprite;

        /// <summary>
        /// Each row has four sprites at the same target rectangle (on/off by normal/hovered); after
        /// each Update exactly one of a row's four is visible.
        /// </summary>
        TextureScreenSprite musicOffNormalSprite;
        TextureScreenSprite musicOffHoveredSprite;
        TextureScreenSprite musicOnNormalSprite;
        TextureScreenSprite musicOnHoveredSprite;

        TextureScreenSprite sfxOffNormalSprite;
        TextureScreenSprite sfxOffHoveredSprite;
        TextureScreenSprite sfxOnNormalSprite;
        TextureScreenSprite sfxOnHoveredSprite;

        /// <summary>
        /// Selected row: 0 is music, 1 is sfx; Update wraps it so it stays in 0..1.
        /// </summary>
        int cursorIndex = 0;
        /// <summary>
        /// Frames since input was last sampled. Starting at the limit lets the first Update read
        /// input at once; after that input is read only when this reaches inputMaxCounter, once
        /// every 16 Updates.
        /// </summary>
        int inputCounter = 15;
        int inputMaxCounter = 15;

        public SettingsUserInterface(ResistJamGame newGame) : base(newGame) {
            this.game = newGame;

            // Sprites are built here but not registered until Startup, so they are neither drawn
            // nor updated before then.
            BuildUiSprites();
        }

        void BuildUiSprites() {
            // The background takes the full 480x640 region of the settings image and draws it at
            // the same size from the top-left corner.
            this.bgSprite = new TextureScreenSprite(this.game, this.game.SettingsImageTexture);
            this.bgSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 480, 640);
            this.bgSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 480, 640);
            this.bgSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            // Option sprites each cut a 64x16 region from the shared sprite sheet; music sprites
            // sit at target y 300 and sfx sprites at y 340, all at x 208.
            this.musicOffNormalSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.musicOffNormalSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(736, 304, 64, 16);
            this.musicOffNormalSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 300, 64, 16);
            this.musicOffNormalSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.musicOffHoveredSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.musicOffHoveredSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(736, 320, 64, 16);
            this.musicOffHoveredSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 300, 64, 16);
            this.musicOffHoveredSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.musicOnNormalSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.musicOnNormalSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(800, 304, 64, 16);
            this.musicOnNormalSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 300, 64, 16);
            this.musicOnNormalSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.musicOnHoveredSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.musicOnHoveredSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(800, 320, 64, 16);
            this.musicOnHoveredSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 300, 64, 16);
            this.musicOnHoveredSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.sfxOffNormalSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.sfxOffNormalSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(736, 336, 64, 16);
            this.sfxOffNormalSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 340, 64, 16);
            this.sfxOffNormalSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.sfxOffHoveredSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.sfxOffHoveredSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(736, 352, 64, 16);
            this.sfxOffHoveredSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 340, 64, 16);
            this.sfxOffHoveredSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.sfxOnNormalSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.sfxOnNormalSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(800, 336, 64, 16);
            this.sfxOnNormalSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 340, 64, 16);
            this.sfxOnNormalSprite.TintColor = Microsoft.Xna.Framework.Color.White;

            this.sfxOnHoveredSprite = new TextureScreenSprite(this.game, this.game.SpritesTexture);
            this.sfxOnHoveredSprite.SourceRect = new Microsoft.Xna.Framework.Rectangle(800, 352, 64, 16);
            this.sfxOnHoveredSprite.TargetRect = new Microsoft.Xna.Framework.Rectangle(208, 340, 64, 16);
            this.sfxOnHoveredSprite.TintColor = Microsoft.Xna.Framework.Color.White;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
            // While paused nothing changes, not even sprite visibility, so the screen stays as
            // last shown.
            if (this.game.GamePaused) {
                return;
            }

            Microsoft.Xna.Framework.Input.GamePadState currGpState = this.game.GetGamePadState();
            Microsoft.Xna.Framework.Input.KeyboardState kbState = Microsoft.Xna.Framework.Input.Keyboard.GetState();

            // The counter is reset whenever it reaches the limit, whether or not a key is down. A
            // held key therefore repeats every 16 Updates, and a tap can wait up to 15 Updates
            // before it is seen.
            if (this.inputCounter >= this.inputMaxCounter) {
                this.inputCounter = 0;
                // Only one action per sampled frame: up wins over down, and down wins over toggle,
                // because of the else-if chain.
                if (currGpState.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    currGpState.DPad.Up == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up)) {
                    this.game.MenuNav.Play();
                    this.cursorIndex--;
                    if (this.cursorIndex < 0) {
                        // Wraps from the top row to the bottom one; with two rows, up and down
                        // both simply swap rows.
                        this.cursorIndex = 1;
                    }
                }
                else if (currGpState.Buttons.A == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    currGpState.DPad.Down == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down)) {
                    this.game.MenuNav.Play();
                    this.cursorIndex++;
                    if (this.cursorIndex > 1) {
                        this.cursorIndex = 0;
                    }
                }

                else if (currGpState.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    currGpState.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed ||
                    kbState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left)) {

                    this.game.MenuSelect1.Play();

                    // The flag is flipped before the apply call, so SetMusicOnOff and SetSfxOnOff
                    // see the new value.
                    if (this.cursorIndex == 0) {
                        this.game.IsMusicOn = !this.game.IsMusicOn;
                        this.game.SetMusicOnOff();
                    }
                    else if (this.cursorIndex == 1) {
                        this.game.IsSfxOn = !this.game.IsSfxOn;
                        this.game.SetSfxOnOff();
                    }
                }
            }
            else {
                this.inputCounter++;
            }

            // hide all
            this.musicOffNormalSprite.Visible = false;
            this.musicOffHoveredSprite.Visible = false;
            this.musicOnNormalSprite.Visible = false;
            this.musicOnHoveredSprite.Visible = false;
            this.sfxOffNormalSprite.Visible = false;
            this.sfxOffHoveredSprite.Visible = false;
            this.sfxOnNormalSprite.Visible = false;
            this.sfxOnHoveredSprite.Visible = false;

            // Hover follows the cursor and on/off follows the game's flags, so a toggle made in
            // this Update shows at once. Example: cursor 1, music off, sfx on leaves
            // musicOffNormalSprite and sfxOnHoveredSprite visible.
            if (this.cursorIndex == 0) {
                if (this.game.IsMusicOn) {
                    this.musicOnHoveredSprite.Visible = true;
                }
                else {
                    this.musicOffHoveredSprite.Visible = true;
                }

                if (this.game.IsSfxOn) {
                    this.sfxOnNormalSprite.Visible = true;
                }
                else {
                    this.sfxOffNormalSprite.Visible = true;
                }
            }
            else {
                if (this.game.IsMusicOn) {
                    this.musicOnNormalSprite.Visible = true;
                }
                else {
                    this.musicOffNormalSprite.Visible = true;
                }

                if (this.game.IsSfxOn) {
                    this.sfxOnHoveredSprite.Visible = true;
                }
                else {
                    this.sfxOffHoveredSprite.Visible = true;
                }
            }
        }

        /// <summary>
        /// Registers the nine sprites with the game so the framework updates and draws them,
        /// background first. Visibility of the option sprites is set only by Update.
        /// </summary>
        public void Startup() {
            this.game.Components.Add(this.bgSprite);

            this.game.Components.Add(this.musicOffNormalSprite);
            this.game.Components.Add(this.musicOffHoveredSprite);
            this.game.Components.Add(this.musicOnNormalSprite);
            this.game.Components.Add(this.musicOnHoveredSprite);

            this.game.Components.Add(this.sfxOffNormalSprite);
            this.game.Components.Add(this.sfxOffHoveredSprite);
            this.game.Components.Add(this.sfxOnNormalSprite);
            this.game.Components.Add(this.sfxOnHoveredSprite);
        }

        /// <summary>
        /// Removes exactly the sprites Startup added; this component itself is not removed here.
        /// </summary>
        public void Shutdown() {
            this.game.Components.Remove(this.bgSprite);

            this.game.Components.Remove(this.musicOffNormalSprite);
            this.game.Components.Remove(this.musicOffHoveredSprite);
            this.game.Components.Remove(this.musicOnNormalSprite);
            this.game.Components.Remove(this.musicOnHoveredSprite);

            this.game.Components.Remove(this.sfxOffNormalSprite);
            this.game.Components.Remove(this.sfxOffHoveredSprite);
            this.game.Components.Remove(this.sfxOnNormalSprite);
            this.game.Components.Remove(this.sfxOnHoveredSprite);
        }
    }
}
