/*
 * Runs the game as a mode state machine (Title, Settings, ShowInfo, Ingame, GameWon, GameOver)
 * held in CurrentGameMode. Each mode has a Start method that sets the mode and creates and
 * registers its components, an End method that shuts them down and removes them, and an Update
 * handler that Update dispatches to. A switch is always End of the old mode followed by Start of
 * the new one. Most switches are armed by a key press and carried out only once every mapped input
 * is released, using pendingKeyButtonRelease. The scene is drawn to a fixed 480x640 render target
 * and then scaled and centred in the window, and the music and sound toggles are read from
 * settings.txt at load and written back at unload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace IxteRen
{
    /// <summary>
    /// The mode components below each receive this instance through their constructor, and the
    /// public fields (textures, sounds, managers, percentages and request flags) are the shared
    /// state they can reach through it.
    /// </summary>
    public class ResistJamGame : Game
    {
        #region Enums

        // DrawOrder
        public enum DrawOrderEnum
        {
            /// <summary>
            /// Drawable components are drawn in ascending DrawOrder, so background tiles come first
            /// and UI last.
            /// </summary>
            BgTiles = 1,
            FgTiles = 2,
            SpritesBottom = 3,
            SpritesTop = 4,
            UI = 5
        };

        // UpdateOrder
        public enum UpdateOrderEnum
        {
            /// <summary>
            /// Components update in ascending UpdateOrder, so a Primary component (the player
            /// character) runs before the Secondary tile map, units manager and sprites in the same
            /// frame.
            /// </summary>
            Primary = 1,
            Secondary = 2,
            Tertiary = 3
        };

        // GameMode
        public enum GameMode
        {
            /// <summary>
            /// Each value has a matching Start, End and Update method below; Update and
            /// UnloadContent switch on this value.
            /// </summary>
            Title,
            Settings,
            ShowInfo,
            Ingame,
            GameWon,
            GameOver
        };

        // UnitHeading
        public enum UnitHeading
        {
            /// <summary>
            /// Headings run clockwise from north in 45-degree steps, in the same order as the
            /// Vector fields further down.
            /// </summary>
            N,
            NE,
            E,
            SE,
            S,
            SW,
            W,
            NW
        };

        // UnitState
        public enum UnitState
        {
            Idle,
            ForwardMoving,
            BackwardMoving,
            Firing
        };

        #endregion

        #region Data Members

        // Counts
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// Used only in Draw, for the final scaled copy of the render target to the window.
        /// </summary>
        private SpriteBatch spriteBatch;
        /// <summary>
        /// 10 tiles of 48 pixels gives 480 pixels, the render target width; 100 rows of 48 pixels
        /// give a 4800-pixel tall map.
        /// </summary>
        public int LayerWidth = 10;
        public int LayerHeight = 100;
        public int TileWidthPixels = 48;
        public int TileHeightPixels = 48;

        // Textures
        public Texture2D TilesTexture;
        public Texture2D SpritesTexture;
        public Texture2D TitleImageTexture;
        public Texture2D SettingsImageTexture;
        public Texture2D ShowInfoImageTexture;
        public Texture2D GameWonImageTexture;
        public Texture2D GameOverImageTexture;

        // Sounds
        public Song titleMusic;
        public SoundEffect Explode1;
        public SoundEffect Explode2;
        public SoundEffect Explode3;
        public SoundEffect Explode4;
        public SoundEffect Hit1;
        public SoundEffect Hit2;
        public SoundEffect Hit3;
        public SoundEffect Hit4;
        public SoundEffect Hit5;
        public SoundEffect MenuNav;
        public SoundEffect MenuSelect;
        public SoundEffect MenuSelect1;
        public SoundEffect MissileShoot1;
        public SoundEffect MissileShoot2;
        public SoundEffect MissileShoot3;
        public SoundEffect Shoot1;
        public SoundEffect Shoot2;
        public SoundEffect Shoot3;
        public SoundEffect Shoot4;
        public SoundEffect Shoot5;
        public SoundEffect Shoot6;
        public SoundEffect StageClear3;

        // Actual Gameplay Items
        public TileMap TileMap;
        public PlayerCharacter PlayerCharacter;
        public IngameUserInterface IngameUI;
        public SmokePuffManager SmokePuffManager;
        public ExplosionPuffManager ExplosionPuffManager;
        public LargeExplosionPuffManager LargeExplosionPuffManager;
        public EnemyShotManager EnemyShotManager;
        public UnitsManager UnitsManager;

        // Map Stuff
        private MapSprite centerCoordinateSprite;
        private MapSprite startLandSprite;
        private MapSprite endLandSprite;
        /// <summary>
        /// Map coordinate of the view centre in pixels; UpdateIngameMode keeps Y between 176 and
        /// 4624, and 4624 is 4800 minus 176.
        /// </summary>
        public Vector2 MapCenterPixels;
        /// <summary>
        /// When true, UpdateIngameMode moves MapCenterPixels.Y forward by scrollSpeedPerSecY each
        /// unpaused frame.
        /// </summary>
        public bool EnableScrollingY;


        // Local Data
        private Color clearColor = new Color(0.1f, 0.1f, 0.1f);

        // Movement Vectors
        public Vector2 VectorNorth = new Vector2(0, -1);
        /// <summary>
        /// Diagonal vectors are not normalised: their length is about 1.414, so scaling one by a
        /// speed covers about 41% more distance than an axis vector unless the caller normalises
        /// it.
        /// </summary>
        public Vector2 VectorNorthEast = new Vector2(1, -1);
        public Vector2 VectorEast = new Vector2(1, 0);
        public Vector2 VectorSouthEast = new Vector2(1, 1);
        public Vector2 VectorSouth = new Vector2(0, 1);
        public Vector2 VectorSouthWest = new Vector2(-1, 1);
        public Vector2 VectorWest = new Vector2(-1, 0);
        public Vector2 VectorNorthWest = new Vector2(-1, -1);
        
        // Game Information
        public RenderTarget2D RenderTarget;
        /// <summary>
        /// Selects which level CSV files StartIngameMode loads; starts at 1 in StartTitleMode and
        /// is compared with MaxLevel when a level is cleared.
        /// </summary>
        public int CurrentLevel;
        public int MaxLevel = 3;
        public GameMode CurrentGameMode;
        /// <summary>
        /// 48 pixels per second is one tile per second; scrolling the full 176..4624 range (4448
        /// pixels) takes about 92.7 seconds.
        /// </summary>
        private float scrollSpeedPerSecY = 48; // in pixels per second
        /// <summary>
        /// Set by other components; UpdateIngameMode reads it while unpaused, clears it and arms
        /// the matching switch.
        /// </summary>
        public bool IngameLevelGameOverRequested = false;
        public bool IngameNextLevelRequested = false;
        /// <summary>
        /// At 5 per throw, a full 100 allows 20 throws; cash at 25 per throw allows 4.
        /// </summary>
        public float CigarettePackPercent = 100;
        public float CigarettePackPercentDecrementPerThrow = 5;
        public float CashStackPercent = 100;
        public float CashStackPercentDecrementPerThrow = 25;
        /// <summary>
        /// Reset to 100 in StartTitleMode; the three drop values are the percentages for small,
        /// medium and large hits.
        /// </summary>
        public float PlayerHealthPercent = 100;
        public float PlayerSmallHitHealthDropPercent = 10;
        public float PlayerMediumHitHealthDropPercent = 15;
        public float PlayerLargeHitHealthDropPercent = 30;
        /// <summary>
        /// Holds the in-game action waiting for input release: "pause", "returnToTitle",
        /// "MoveToNextLevel", "MoveToGameWon" or "MoveToGameOver", and is empty when nothing is
        /// pending.
        /// </summary>
        private string pendingHintMessage = string.Empty;

        // User Interface Data
        public TitleUserInterface TitleUserInterface;
        public SettingsUserInterface SettingsUserInterface;
        public ShowInfoUserInterface ShowInfoUserInterface;
        public GameWonUserInterface GameWonUserInterface;
        public GameOverUserInterface GameOverUserInterface;
        /// <summary>
        /// Shared by every mode: set when a triggering press is seen, and the mode only switches on
        /// a later frame where AreAnyInputsPressed is false, so the same held press cannot act
        /// again in the next mode.
        /// </summary>
        private bool pendingKeyButtonRelease = false;
        public bool AllowUserInput = true;
        public bool GamePaused = false;
        public bool IsMusicOn = true;
        public bool IsSfxOn = true;

        #endregion

        #region Constructor

        /// <summary>
        /// The GraphicsDeviceManager has to exist before Initialize runs, so it is created here
        /// along with the content root.
        /// </summary>
        public ResistJamGame()
        {
            graphics = new GraphicsDeviceManager(this);            
            Content.RootDirectory = "Content";
        }

        #endregion

        #region Initialize

        protected override void Initialize()
        {
            // Load the window
            Window.Title = "#Resistjam - Plight Of The Extruder v1.0";
            Window.Position = new Point(0, 0);
            Window.AllowUserResizing = true;

            graphics.SynchronizeWithVerticalRetrace = true; // turn off for framecounter testing
            // The back buffer is sized to the current desktop display mode with the window at the
            // top-left; Draw then fits the fixed scene into whatever size the window has.
            graphics.PreferredBackBufferWidth = GraphicsDevice.DisplayMode.Width;
            graphics.PreferredBackBufferHeight = GraphicsDevice.DisplayMode.Height;
            graphics.ApplyChanges();

            // base.Initialize goes on to call LoadContent, so settings and content are loaded
            // after the window and back buffer are set up.
            base.Initialize();
        }

        #endregion
        
        #region LoadContent

        /// <summary>
        /// ReadSettings runs first so that SetMusicOnOff and SetSfxOnOff apply the saved toggles,
        /// and StartTitleMode runs last, once every texture and sound field is assigned.
        /// </summary>
        protected override void LoadContent()
        {
            // Load Settings
            ReadSettings();
            
            // Create a render target for our scene
            RenderTarget = new RenderTarget2D(GraphicsDevice, 480, 640, false, GraphicsDevice.PresentationParameters.BackBufferFormat, DepthFormat.Depth24);
            
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Load Textures
            TilesTexture = Content.Load<Texture2D>("tiles");
            SpritesTexture = Content.Load<Texture2D>("sprites");
            TitleImageTexture = Content.Load<Texture2D>("titleImage");
            SettingsImageTexture = Content.Load<Texture2D>("settingsImage");
            ShowInfoImageTexture = Content.Load<Texture2D>("showInfoImage");
            GameWonImageTexture = Content.Load<Texture2D>("gameWonImage");
            GameOverImageTexture = Content.Load<Texture2D>("gameOverImage");

            // Load Sounds
            titleMusic = Content.Load<Song>("Digital Native");           
            // Looping is set before Play so the title music repeats.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(titleMusic);
            // The music is always started and only its volume follows IsMusicOn, so switching
            // music on later needs only a volume change.
            SetMusicOnOff();
            Explode1 = Content.Load<SoundEffect>("explode1");
            Explode2 = Content.Load<SoundEffect>("explode2");
            Explode3 = Content.Load<SoundEffect>("explode3");
            Explode4 = Content.Load<SoundEffect>("explode4");
            Hit1 = Content.Load<SoundEffect>("hit1");
            Hit2 = Content.Load<SoundEffect>("hit2");
            Hit3 = Content.Load<SoundEffect>("hit3");
            Hit4 = Content.Load<SoundEffect>("hit4");
            Hit5 = Content.Load<SoundEffect>("hit5");
            MenuNav = Content.Load<SoundEffect>("menu_nav");
            MenuSelect = Content.Load<SoundEffect>("menu_select");
            MenuSelect1 = Content.Load<SoundEffect>("menu_select1");
            MissileShoot1 = Content.Load<SoundEffect>("missileshoot1");
            MissileShoot2 = Content.Load<SoundEffect>("missileshoot2");
            MissileShoot3 = Content.Load<SoundEffect>("missileshoot3");
            Shoot1 = Content.Load<SoundEffect>("shoot1");
            Shoot2 = Content.Load<SoundEffect>("shoot2");
            Shoot3 = Content.Load<SoundEffect>("shoot3");
            Shoot4 = Content.Load<SoundEffect>("shoot4");
            Shoot5 = Content.Load<SoundEffect>("shoot5");
            Shoot6 = Content.Load<SoundEffect>("shoot6");
            StageClear3 = Content.Load<SoundEffect>("stageClear3");
            // SoundEffect.MasterVolume is global, so every sound's Play call follows this toggle
            // without checking IsSfxOn itself.
            SetSfxOnOff();

            // Start The Title Menu
            StartTitleMode();
        }

        #endregion

        #region UnloadContent

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {            
            // Turn off music
            MediaPlayer.Stop();

            // Turn off the current game mode
            switch (CurrentGameMode)
            {
                // Only the active mode is ended, so its components get their Shutdown call before
                // the settings are written.
                case GameMode.Title:
                    EndTitleMode();
                    break;

                case GameMode.Settings:
                    EndSettingsMode();
                    break;

                case GameMode.ShowInfo:
                    EndShowInfoMode();
                    break;

                case GameMode.Ingame:
                    EndIngameMode();
                    break;

                case GameMode.GameWon:
                    EndGameWonMode();
                    break;

                case GameMode.GameOver:
                    EndGameOverMode();
                    break;
            }
            // Saves the current music and sound toggles, including any change made while the game
            // ran.
            WriteSettings();
        }

        #endregion

        #region Update

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Read InputState
            GamePadState gamepadState = GamePad.GetState(PlayerIndex.One);
            // Input is read once per frame and passed to the mode handler; AreAnyInputsPressed
            // reads its own fresh state.
            KeyboardState keyboardState = Keyboard.GetState();

            // Work on the current Game Mode
            switch (CurrentGameMode)
            {
                // Only the active mode's handler runs each frame.
                case GameMode.Title:
                    UpdateTitleMode(gameTime, gamepadState, keyboardState);
                    break;

                case GameMode.Settings:
                    UpdateSettingsMode(gameTime, gamepadState, keyboardState);
                    break;

                case GameMode.ShowInfo:
                    UpdateShowInfoMode(gameTime, gamepadState, keyboardState);
                    break;

                case GameMode.Ingame:
                    UpdateIngameMode(gameTime, gamepadState, keyboardState);
                    break;

                case GameMode.GameWon:
                    UpdateGameWonMode(gameTime, gamepadState, keyboardState);
                    break;

                case GameMode.GameOver:
                    UpdateGameOverMode(gameTime, gamepadState, keyboardState);
                    break;
            }
            // Registered components are updated here, after the mode handler has made any switch
            // for this frame.
            base.Update(gameTime);
        }

        #endregion

        #region Draw

        protected override void Draw(GameTime gameTime)
        {
            // The components draw the scene into the render target first; it is then drawn to the
            // screen below.
            base.Draw(gameTime);

            // Output goes back to the window's back buffer, and clearing it paints the bars around
            // the scaled scene in clearColor.
            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(clearColor);

            // Determine Pixel Center
            int windowCenterHorizontal = (Window.ClientBounds.Width / 2);
            int windowCenterVertical = (Window.ClientBounds.Height / 2);

            // Determine Best Fit
            int drawX, drawY, drawWidth, drawHeight;
            // Letterboxing rule: the fixed 480x640 scene is scaled by one ratio and centred. A
            // window at least 3:4 wide is fitted to its height. For example, a 1920x1080
            // window gives ratio 1080/640 = 1.6875, a draw size of 810x1080, and an offset of
            // (960-405, 540-540) = (555, 0).
            if (Window.ClientBounds.Width * 640 >= Window.ClientBounds.Height * 480)
            {
                // Draw relative to height
                float resizeRatio = ((float)Window.ClientBounds.Height / 640);
                drawWidth = (int)(resizeRatio * 480);
                drawHeight = (int)(resizeRatio * 640);
                drawX = windowCenterHorizontal - (drawWidth / 2);
                drawY = windowCenterVertical - (drawHeight / 2);
            }
            else
            {
                // Draw relative to width
                float resizeRatio = ((float)Window.ClientBounds.Width / 480);
                // Narrower than 3:4, the scene is fitted to the width: a 600x1000 window gives
                // ratio 1.25, a draw size of 600x800 and an offset of (300-300, 500-400) = (0,
                // 100).
                drawWidth = (int)(resizeRatio * 480);
                drawHeight = (int)(resizeRatio * 640);
                drawX = windowCenterHorizontal - (drawWidth / 2);
                drawY = windowCenterVertical - (drawHeight / 2);
            }

            // Draw to Client Buffer
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone);
                         spriteBatch.Draw(RenderTarget, new Rectangle(drawX, drawY, drawWidth, drawHeight), Color.White);
            spriteBatch.End();
        }

        #endregion

        #region Get State's

        /// <summary>
        /// Returns a fresh read of player one's gamepad, not the state captured at the start of
        /// Update.
        /// </summary>
        public GamePadState GetGamePadState()
        {
            return GamePad.GetState(PlayerIndex.One);
        }

        #endregion
        
        #region Title Mode Functions

        /// <summary>
        /// Starting the title also resets the run: level back to 1 and health back to 100. A new
        /// TitleUserInterface is created on every call and started before it is registered.
        /// </summary>
        public void StartTitleMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.Title;
            GamePaused = false;

            // Initialize Game Information
            CurrentLevel = 1;
            PlayerHealthPercent = 100;

            // Create Title UI
            TitleUserInterface = new TitleUserInterface(this);

            // Register UI
            TitleUserInterface.Startup();
            Components.Add(TitleUserInterface);
        }

        public void EndTitleMode()
        {
            // Remove the UI
            TitleUserInterface.Shutdown();
            Components.Remove(TitleUserInterface);
        }

        /// <summary>
        /// Back or Escape quits at once, without the release wait; leaving the game with Escape
        /// goes through the release wait, so that held key does not also quit from here.
        /// </summary>
        private void UpdateTitleMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            if (gamepadState.Buttons.Back == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Escape))
            {
                Exit();
            }
        }

        #endregion

        #region Settings Mode Functions

        public void StartSettingsMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.Settings;

            // Create Settings UI
            SettingsUserInterface = new SettingsUserInterface(this);

            // Register UI
            SettingsUserInterface.Startup();
            Components.Add(SettingsUserInterface);
        }

        public void EndSettingsMode()
        {
            // Remove the UI
            SettingsUserInterface.Shutdown();
            Components.Remove(SettingsUserInterface);
        }

        /// <summary>
        /// Two-phase switch: a Right or B press arms the flag, and while it is held
        /// AreAnyInputsPressed stays true and the else branch re-arms it; on the first frame with
        /// everything released the select sound plays and the game returns to the title.
        /// </summary>
        private void UpdateSettingsMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            if (AreAnyInputsPressed() == false && pendingKeyButtonRelease == true)
            {
                MenuSelect1.Play();                
                pendingKeyButtonRelease = false;

                EndSettingsMode();
                StartTitleMode();
            }
            else if (keyboardState.IsKeyDown(Keys.Right) || gamepadState.Buttons.B == ButtonState.Pressed)
            {
                pendingKeyButtonRelease = true;
            }
        }

        #endregion

        #region Show Mode Functions

        public void StartShowInfoMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.ShowInfo;

            // Create Info UI
            ShowInfoUserInterface = new ShowInfoUserInterface(this);

            // Register UI
            ShowInfoUserInterface.Startup();
            Components.Add(ShowInfoUserInterface);
        }

        public void EndShowInfoMode()
        {
            // Remove the UI
            ShowInfoUserInterface.Shutdown();
            Components.Remove(ShowInfoUserInterface);
        }

        /// <summary>
        /// Same press-then-release switch as Settings mode, but it leads into gameplay rather than
        /// back to the title.
        /// </summary>
        private void UpdateShowInfoMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            if (AreAnyInputsPressed() == false && pendingKeyButtonRelease == true)
            {
                MenuSelect1.Play();
                pendingKeyButtonRelease = false;

                EndShowInfoMode();
                StartIngameMode();
            }
            else if (keyboardState.IsKeyDown(Keys.Right) || gamepadState.Buttons.B == ButtonState.Pressed)
            {
                pendingKeyButtonRelease = true;
            }
        }

        #endregion

        #region Ingame Mode Functions

        /// <summary>
        /// Builds a fresh level from CurrentLevel: it clears the request flags, sets the view
        /// centre to x 240 (half the 480-pixel width) and y 176 (the lower scroll limit), then
        /// creates and registers every gameplay component.
        /// </summary>
        public void StartIngameMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.Ingame;
            AllowUserInput = true;
            IngameNextLevelRequested = false;
            IngameLevelGameOverRequested = false;

            // Initialize Values
            MapCenterPixels.X = 240;
            MapCenterPixels.Y = 176;

            // For CurrentLevel 2 this gives "Levels/pote_level2_bg.csv", with matching "_fg" and
            // "_units" files.
            string TileMapFilenameBg = string.Format("Levels/pote_level{0}_bg.csv", CurrentLevel.ToString());
            string TileMapFilenameFg = string.Format("Levels/pote_level{0}_fg.csv", CurrentLevel.ToString());
            string UnitsFilename = string.Format("Levels/pote_level{0}_units.csv", CurrentLevel.ToString());

            // Initialize the Tilemap
            TileMap = new TileMap(this);
            TileMap.LoadTileMap(TileMapFilenameBg, TileMapFilenameFg);
            TileMap.UpdateOrder = (int)UpdateOrderEnum.Secondary;
            TileMap.Startup();
            Components.Add(TileMap); // Register TileMap

            // Initialize the Unit Manager
            UnitsManager = new UnitsManager(this);
            UnitsManager.LoadUnitsFromTileMap(UnitsFilename);
            UnitsManager.UpdateOrder = (int)UpdateOrderEnum.Secondary;
            UnitsManager.Startup();
            Components.Add(UnitsManager); // Register UnitManager

            // Create The Sprites

            // Center Coordinate Sprite
            centerCoordinateSprite = new MapSprite(this);
            centerCoordinateSprite.MapPosition = new Vector2(MapCenterPixels.X, MapCenterPixels.Y);
            centerCoordinateSprite.Dimensions = new int[2] { 16, 16 };
            centerCoordinateSprite.SourceRect = new Rectangle(16, 0, 16, 16);
            centerCoordinateSprite.TintColor = Color.White;
            centerCoordinateSprite.UpdateOrder = (int)UpdateOrderEnum.Secondary;
            centerCoordinateSprite.DrawOrder = (int)DrawOrderEnum.UI;

            // Create Start Land
            startLandSprite = new MapSprite(this);
            // With a height of 144, y -72 and y 4872 lie half that height outside the 0..4800 map
            // range, one at each end.
            startLandSprite.MapPosition = new Vector2(240, -72);
            startLandSprite.Dimensions = new int[2] { 480, 144 };
            startLandSprite.SourceRect = new Rectangle(544, 0, 480, 144);
            startLandSprite.TintColor = Color.White;
            startLandSprite.UpdateOrder = (int)UpdateOrderEnum.Secondary;
            startLandSprite.DrawOrder = (int)DrawOrderEnum.SpritesBottom;
            Components.Add(startLandSprite); // Register Sprite

            // Create End Land
            endLandSprite = new MapSprite(this);
            endLandSprite.MapPosition = new Vector2(240, 4872);
            endLandSprite.Dimensions = new int[2] { 480, 144 };
            endLandSprite.SourceRect = new Rectangle(544, 0, 480, 144);
            endLandSprite.TintColor = Color.White;
            endLandSprite.UpdateOrder = (int)UpdateOrderEnum.Secondary;
            endLandSprite.DrawOrder = (int)DrawOrderEnum.SpritesBottom;
            Components.Add(endLandSprite); // Register Sprite

            // Initialize the Player Character (this is the Pote Extruder player ship)
            PlayerCharacter = new PlayerCharacter(this);
            // The player starts at y 72, one and a half tiles into the map.
            PlayerCharacter.MapPosition = new Vector2(240, 72);
            PlayerCharacter.UpdateOrder = (int)UpdateOrderEnum.Primary;
            PlayerCharacter.Startup();
            Components.Add(PlayerCharacter); // Register Sprite

            // UI
            IngameUI = new IngameUserInterface(this);
            PlayerCharacter.UpdateOrder = (int)UpdateOrderEnum.Primary;            
            IngameUI.Startup();
            Components.Add(IngameUI); // Register UI

            // Smoke Puff Manager
            SmokePuffManager = new SmokePuffManager(this);
            SmokePuffManager.Startup();
            Components.Add(SmokePuffManager); // Register Manager

            // Explosion Puff Manager
            ExplosionPuffManager = new ExplosionPuffManager(this);
            ExplosionPuffManager.Startup();
            Components.Add(ExplosionPuffManager); // Register Manager

            // Large Explosion Puff Manager
            LargeExplosionPuffManager = new LargeExplosionPuffManager(this);
            LargeExplosionPuffManager.Startup();
            Components.Add(LargeExplosionPuffManager); // Register Manager

            // Enemy Shot Manager
            EnemyShotManager = new EnemyShotManager(this);
            EnemyShotManager.Startup();
            Components.Add(EnemyShotManager); // Register Manager
        }

        /// <summary>
        /// Every manager's Shutdown is called before any component is removed; the two land sprites
        /// have no Shutdown call and are only removed.
        /// </summary>
        public void EndIngameMode()
        {
            // Shut down the ingame components
            PlayerCharacter.Shutdown();
            IngameUI.Shutdown();
            TileMap.Shutdown();
            UnitsManager.Shutdown();
            SmokePuffManager .Shutdown();
            ExplosionPuffManager.Shutdown();
            LargeExplosionPuffManager.Shutdown();
            EnemyShotManager.Shutdown();

            // Remove Components
            Components.Remove(startLandSprite);
            Components.Remove(endLandSprite);
            Components.Remove(SmokePuffManager);
            Components.Remove(ExplosionPuffManager);
            Components.Remove(LargeExplosionPuffManager);
            Components.Remove(EnemyShotManager);
            Components.Remove(TileMap);
            Components.Remove(UnitsManager);
            Components.Remove(PlayerCharacter);
            Components.Remove(IngameUI);
        }

        /// <summary>
        /// When a switch is armed and all inputs are released, the pending action runs; otherwise
        /// new triggers are checked. Scrolling and the view clamp run afterwards unless paused.
        /// </summary>
        private void UpdateIngameMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            // Check for hints
            if (pendingKeyButtonRelease == true && AreAnyInputsPressed() == false)
            {
                // The same release-gated action both pauses and unpauses, so each press of P or
                // Start toggles once.
                if (pendingHintMessage == "pause")
                {
                    MenuSelect1.Play();
                    pendingKeyButtonRelease = false;
                    pendingHintMessage = string.Empty;
                    GamePaused = !GamePaused;
                }
                else if (pendingHintMessage == "returnToTitle")
                {
                    MenuSelect1.Play();
                    pendingKeyButtonRelease = false;
                    pendingHintMessage = string.Empty;

                    // Returning here skips the scroll update, because the in-game components have
                    // just been removed.
                    EndIngameMode();
                    StartTitleMode();
                    return;
                }
                else if (pendingHintMessage == "MoveToNextLevel")
                {
                    pendingKeyButtonRelease = false;
                    pendingHintMessage = string.Empty;

                    // The old level is ended before CurrentLevel grows, so StartIngameMode loads
                    // the next level's files, for example level 1 to level 2.
                    EndIngameMode();
                    CurrentLevel += 1;
                    StartIngameMode();
                    return;
                }
                else if (pendingHintMessage == "MoveToGameWon")
                {
                    pendingKeyButtonRelease = false;
                    pendingHintMessage = string.Empty;

                    EndIngameMode();
                    StartGameWonMode();
                    return;
                }
                else if (pendingHintMessage == "MoveToGameOver")
                {
                    pendingKeyButtonRelease = false;
                    pendingHintMessage = string.Empty;

                    EndIngameMode();
                    StartGameOverMode();
                    return;
                }
            }
            else
            {
                // Pausing is ignored while the in-game UI reports a level starting or ending.
                if (IngameUI.IsLevelStarting == false && IngameUI.IsLevelEnding == false)
                {
                    if (gamepadState.Buttons.Start == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.P))
                    {
                        pendingKeyButtonRelease = true;
                        pendingHintMessage = "pause";
                    }
                }
                
                if (GamePaused == true)
                {
                    // Escape or Back only arms a return to the title while the game is paused.
                    if (gamepadState.Buttons.Back == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Escape))
                    {
                        pendingKeyButtonRelease = true;
                        pendingHintMessage = "returnToTitle";
                    }
                }

                // Level-end requests are only taken while unpaused; a request raised during a
                // pause stays set until play resumes.
                if (GamePaused == false)
                {
                    // With MaxLevel 3, clearing level 1 or 2 moves to the next level and clearing
                    // level 3 leads to the GameWon screen. If no key is held, the release check
                    // passes on the next Update, so the switch happens one frame later.
                    if (IngameNextLevelRequested == true)
                    {
                        IngameNextLevelRequested = false;

                        // Check if there is another level
                        if (CurrentLevel < MaxLevel)
                        {
                            // Boss Defeated - Going on to next level
                            pendingKeyButtonRelease = true;
                            pendingHintMessage = "MoveToNextLevel";
                        }
                        else
                        {
                            pendingKeyButtonRelease = true;
                            pendingHintMessage = "MoveToGameWon";
                        }
                    }

                    // This check runs after the next-level one, so if both flags are set in the
                    // same frame the pending action ends up as "MoveToGameOver".
                    if (IngameLevelGameOverRequested == true)
                    {
                        IngameLevelGameOverRequested = false;

                        pendingKeyButtonRelease = true;
                        pendingHintMessage = "MoveToGameOver";
                    }
                }
            }

            // Handle the rest of the update when in gameplay mode and unpaused
            if (GamePaused == false)
            {
                // Update Scrolling
                if (EnableScrollingY == true)
                {
                    // Scroll the map
                    MapCenterPixels.Y += (scrollSpeedPerSecY * ((float)gameTime.ElapsedGameTime.TotalSeconds));
                }

                // Bump the map back if it has exceeded the limits
                if (MapCenterPixels.Y < 176)
                {
                    MapCenterPixels.Y = 176;
                }
                else if (MapCenterPixels.Y > 4624)
                {
                    MapCenterPixels.Y = 4624;
                }

                // Keeps the marker sprite on the current view centre.
                centerCoordinateSprite.MapPosition = new Vector2(MapCenterPixels.X, MapCenterPixels.Y);
            }
        }

        #endregion

        #region GameWon Mode Functions

        /// <summary>
        /// Like the other menu screens, it creates a new UI on each call and starts it before
        /// registering it.
        /// </summary>
        public void StartGameWonMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.GameWon;

            // Create UI
            GameWonUserInterface = new GameWonUserInterface(this);

            // Register UI
            GameWonUserInterface.Startup();
            Components.Add(GameWonUserInterface);
        }

        public void EndGameWonMode()
        {
            // Remove the UI
            GameWonUserInterface.Shutdown();
            Components.Remove(GameWonUserInterface);
        }

        /// <summary>
        /// Same press-then-release switch as Settings mode, returning to the title, which resets
        /// level and health.
        /// </summary>
        private void UpdateGameWonMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            if (AreAnyInputsPressed() == false && pendingKeyButtonRelease == true)
            {
                MenuSelect1.Play();
                pendingKeyButtonRelease = false;

                EndGameWonMode();
                StartTitleMode();
            }
            else if (keyboardState.IsKeyDown(Keys.Right) || gamepadState.Buttons.B == ButtonState.Pressed)
            {
                pendingKeyButtonRelease = true;
            }
        }

        #endregion

        #region GameOver Mode Functions

        public void StartGameOverMode()
        {
            // Update Game Mode
            CurrentGameMode = GameMode.GameOver;

            // Create UI
            GameOverUserInterface = new GameOverUserInterface(this);

            // Register UI
            GameOverUserInterface.Startup();
            Components.Add(GameOverUserInterface);
        }

        public void EndGameOverMode()
        {
            // Remove the UI
            GameOverUserInterface.Shutdown();
            Components.Remove(GameOverUserInterface);
        }

        /// <summary>
        /// Same press-then-release switch as the GameWon screen, returning to the title and a fresh
        /// run.
        /// </summary>
        private void UpdateGameOverMode(GameTime gameTime, GamePadState gamepadState, KeyboardState keyboardState)
        {
            if (AreAnyInputsPressed() == false && pendingKeyButtonRelease == true)
            {
                MenuSelect1.Play();
                pendingKeyButtonRelease = false;

                EndGameOverMode();
                StartTitleMode();
            }
            else if (keyboardState.IsKeyDown(Keys.Right) || gamepadState.Buttons.B == ButtonState.Pressed)
            {
                pendingKeyButtonRelease = true;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Reports whether any mapped control is held; modes use false as the all-released signal.
        /// Pairs checked: Start/P, Back/Escape, A/Down, B/Right, X/Left, Y/Up, right trigger/W and
        /// left trigger/S, plus R, H, N, E, PageUp and PageDown. Keys outside this list never hold
        /// back a switch.
        /// </summary>
        public bool AreAnyInputsPressed()
        {
            // Read InputState
            GamePadState gamepadState = GamePad.GetState(PlayerIndex.One);
            KeyboardState keyboardState = Keyboard.GetState();

            if (gamepadState.Buttons.Start == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.P))
            {
                return true;
            }

            if (gamepadState.Buttons.Back == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Escape))
            {
                return true;
            }

            if (gamepadState.Buttons.A == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Down))
            {
                return true;
            }

            if (gamepadState.Buttons.B == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Right))
            {
                return true;
            }

            if (gamepadState.Buttons.X == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Left))
            {
                return true;
            }

            if (gamepadState.Buttons.Y == ButtonState.Pressed || keyboardState.IsKeyDown(Keys.Up))
            {
                return true;
            }

            // A trigger counts as held from a quarter of its travel.
            if (gamepadState.Triggers.Right >= 0.25f || keyboardState.IsKeyDown(Keys.W))
            {
                return true;
            }

            if (gamepadState.Triggers.Left >= 0.25f || keyboardState.IsKeyDown(Keys.S))
            {
                return true;
            }

            if (keyboardState.IsKeyDown(Keys.R) || keyboardState.IsKeyDown(Keys.H) ||
                keyboardState.IsKeyDown(Keys.N) || keyboardState.IsKeyDown(Keys.E))
            {
                return true;
            }

            if (keyboardState.IsKeyDown(Keys.PageDown) || keyboardState.IsKeyDown(Keys.PageUp) ||
                keyboardState.IsKeyDown(Keys.Escape))
            {
                return true;
            }

            return false;
        }        

        public void SetMusicOnOff()
        {
            if (IsMusicOn == true)
            {
                // Music plays at half volume when on; off is volume 0 while it keeps playing.
                MediaPlayer.Volume = 0.5f;
            }
            else
            {
                MediaPlayer.Volume = 0;
            }
        }

        public void SetSfxOnOff()
        {
            if (IsSfxOn == true)
            {
                // Full master volume when on, silence when off.
                SoundEffect.MasterVolume = 1f;
            }
            else
            {
                SoundEffect.MasterVolume = 0;
            }
        }

        /// <summary>
        /// Expects two lines, music then sound, in the "True"/"False" form WriteSettings produces.
        /// A missing file leaves both fields at their defaults of true. If only the first line
        /// exists, music is set and the index error stops the read, so sound keeps its default. A
        /// line that does not parse as a bool sets its field to false.
        /// </summary>
        private void ReadSettings()
        {
            bool tempIsMusicOn = false;
            bool tempIsSfxOn = false;

            try
            {
                string[] settingsFile = File.ReadAllLines("settings.txt");
                bool.TryParse(settingsFile[0], out tempIsMusicOn);
                IsMusicOn = tempIsMusicOn;

                bool.TryParse(settingsFile[1], out tempIsSfxOn);
                IsSfxOn = tempIsSfxOn;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the two toggles to settings.txt, relative to the working directory; any write
        /// error is swallowed, so the game still closes.
        /// </summary>
        private void WriteSettings()
        {
            try
            {
                string[] lines = { IsMusicOn.ToString(), IsSfxOn.ToString() };
                File.WriteAllLines("settings.txt", lines);
            }
            catch
            {
            }
        }

        #endregion
    }
}
