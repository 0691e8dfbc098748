/*
 * Controls the swimmer the player steers. Each update it reads the gamepad or keyboard at a fixed
 * frame interval, turns in 45 degree steps and changes a signed speed. It then moves along the
 * heading with tile collision and clamping, ages and fires two kinds of thrown shots, and advances
 * a five-frame animation. The constructor builds 120 sprite objects up front: five frames for each
 * of eight headings in three states (idle, forward, backward). Update then swaps one of them into
 * game.Components per update, removing the one it added the update before. Health, the finish
 * tile, input permission, pause, scrolling, ammunition, sounds and hit tests all go through the
 * shared game object, and Shutdown takes the last shown sprite and every live shot back out of
 * game.Components.
 */
using System;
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
    /// <summary>
    /// A GameComponent, so its Update runs only if some other code registers it; the constructor
    /// does not add it to game.Components. Input polling, firing, animation, shot lifetimes and the
    /// dying delay are all counted in updates rather than seconds, so they speed up or slow down
    /// with the update rate. Only Move uses elapsed time.
    /// </summary>
    public class PlayerCharacter : GameComponent
    {
        #region Members

        // reference to the game class
        private ResistJamGame game;
        // the current state this character is in
        private ResistJamGame.UnitState state;

        // heading is initialized to be south
        private ResistJamGame.UnitHeading heading = ResistJamGame.UnitHeading.S;
        // the hold frames define how long the animation should stay on an animation frame before flipping through the animation
        // set to low numbers for faster animation
        // set to high numbers for slower animation
        private int holdFrames = 10;
        // this is the current amount of frames we have currently held the same animation frame
        private int currHoldFrame;
        // the amount of animation frames this character has (precalculated)
        private int animationFrames = 5;
        // the current animation frame this character is using
        private int animationFrame;
        // the array of sprites that represent the current animation for this character
        private MapSprite[] activeSpriteAnimation;

        // the IDLE SpriteSheets
        private MapSprite[] idle_N_Sprites;
        /// <summary>
        /// Each of these eight arrays holds animationFrames (5) sprites cut from one row of the
        /// source image. SetAnimationForHeading points activeSpriteAnimation at one of them by
        /// reference, so the frames are built once here and reused for the whole life of the
        /// character.
        /// </summary>
        private MapSprite[] idle_NE_Sprites;
        /// <summary>
        /// Like the other direction arrays, this one is filled by BuildIdleSprites and is never
        /// reassigned afterwards, so the references stay valid for SetAnimationForHeading.
        /// </summary>
        private MapSprite[] idle_E_Sprites;
        private MapSprite[] idle_SE_Sprites;
        private MapSprite[] idle_S_Sprites;
        private MapSprite[] idle_SW_Sprites;
        private MapSprite[] idle_W_Sprites;
        private MapSprite[] idle_NW_Sprites;

        // the FORWARD SpriteSheets
        private MapSprite[] swim_Forward_N_Sprites;
        /// <summary>
        /// Forward arrays are selected only when state is ForwardMoving. That state is set while
        /// the forward trigger or W is held, whatever the current sign of the velocity.
        /// </summary>
        private MapSprite[] swim_Forward_NE_Sprites;
        private MapSprite[] swim_Forward_E_Sprites;
        private MapSprite[] swim_Forward_SE_Sprites;
        private MapSprite[] swim_Forward_S_Sprites;
        private MapSprite[] swim_Forward_SW_Sprites;
        private MapSprite[] swim_Forward_W_Sprites;
        private MapSprite[] swim_Forward_NW_Sprites;

        // the BACKWARDS SpriteSheets
        private MapSprite[] swim_Backwards_N_Sprites;
        /// <summary>
        /// Backward arrays are selected only when state is BackwardMoving. That state is set while
        /// the backward trigger or S is held and the forward input is not.
        /// </summary>
        private MapSprite[] swim_Backwards_NE_Sprites;
        private MapSprite[] swim_Backwards_E_Sprites;
        private MapSprite[] swim_Backwards_SE_Sprites;
        private MapSprite[] swim_Backwards_S_Sprites;
        private MapSprite[] swim_Backwards_SW_Sprites;
        private MapSprite[] swim_Backwards_W_Sprites;
        private MapSprite[] swim_Backwards_NW_Sprites;
        
        // the position in the map
        public Vector2 MapPosition;

        // the times which define how often we poll for movement input (only every inputPollInterval frames)
        private int inputPollInterval = 15;
        // the counter which leads to the next check for input commands
        private int inputPollCounter = 15;

        /// <summary>
        /// values for acceleration while moving forwards / backwards, aswell as the current velocity and the decay
        /// </summary>
        private float maxForwardVelocity = 64;
        /// <summary>
        /// Negative because currVelocityPerSec is signed: positive means along the heading vector,
        /// negative means against it. AccelerateBackwards clamps at this floor, and
        /// AccelerateForward clamps at the positive cap above.
        /// </summary>
        private float maxBackwardVelocity = -64;
        /// <summary>
        /// Added once per input poll, not per frame or per second. From rest, two forward polls
        /// reach the cap: 32, then 64. At one poll every 16 updates, full speed takes about 32
        /// updates.
        /// </summary>
        private float forwardAcceleration = 32;
        /// <summary>
        /// Subtracted per poll while backward is held. From rest it gives -24, then -48, then -72,
        /// which is clamped to -64 on the third poll. From a positive speed the same steps first
        /// brake the swimmer.
        /// </summary>
        private float backAcceleration = 24;
        /// <summary>
        /// Applied by DecayVelocity on every poll without drive input. From 64 it takes 8 idle
        /// polls to reach 0, which is about 128 updates at one poll per 16 updates.
        /// </summary>
        private float velocityDecay = 8;
        /// <summary>
        /// Signed speed in map pixels per second. Move multiplies it by the elapsed seconds, so at
        /// 64 and a 1/60 s update the swimmer moves about 1.07 pixels per update.
        /// </summary>
        private float currVelocityPerSec;

        // the lists of which cigarettepack shots are flying around
        private List<CigarettePackShot> cigarettePackShots = new List<CigarettePackShot>();
        // the list of which CashStack shots are flying around
        private List<CashStackShot> cashStackShots = new List<CashStackShot>();

        // the interval of shots we will make
        private int shotPollInterval = 30;
        // the counter of how many frames since we've last shot
        private int shotPollIntervalCounter = 30;

        // the collision check offsets for checking which tiles the unit could possibly hit with its edges
        private Vector2[] collisionCheckOffsets =
        {
            new Vector2(0, -24 + 0),
            new Vector2(17, -17),
            new Vector2(24, 0),
            new Vector2(17, 17),
            new Vector2(0, 24 + 0),
            new Vector2(-17, 17),
            new Vector2(-24, 0),
            new Vector2(-17, -17)
        };

        /// <summary>
        /// Set by HandlePlayerHealthCheck once health is at or below zero. Update then counts
        /// playerDyingCounter down and raises the game-over request when it reaches 0. Nothing in
        /// this class clears it again.
        /// </summary>
        private bool isPlayerDying;
        /// <summary>
        /// Update counts this down once per update while dying. 180 at 60 updates per second gives
        /// about three seconds. During the countdown the rest of Update still runs, but with user
        /// input switched off.
        /// </summary>
        private int playerDyingCounter;
        #endregion

        #region Constructor
        /// <summary>
        /// MapPosition is set before the Build calls because every frame sprite copies MapPosition
        /// when it is built. The sprites are only created and configured here. None is added to
        /// game.Components until the first Update adds the active frame.
        /// </summary>
        public PlayerCharacter(ResistJamGame newGame) : base(newGame)
        {
            this.game = newGame;
            // A fresh origin; the Build methods read this value, so any start position assigned
            // here would appear in every frame's initial MapPosition.
            this.MapPosition = new Vector2(0, 0);
            // The three Build methods fill separate arrays and share nothing but game and
            // animationFrames. Both of those are already set at this point, so the three calls
            // could run in any order.
            BuildIdleSprites();
            BuildSwimForwardSprites();
            BuildSwimBackwardsSprites();
        }
        #endregion

        #region Build / UpdateLocation

        /// <summary>
        /// Fills the eight idle arrays. Every frame is a 48 by 48 cell. One heading's frames sit
        /// side by side at x = 0, 48, 96, 144, 192, and a second heading shares the same row at x =
        /// 240 to 432. Four rows, at y = 32, 80, 128 and 176, therefore hold all eight idle
        /// headings. Every frame gets a white tint, Primary update order and SpritesBottom draw
        /// order.
        /// </summary>
        private void BuildIdleSprites()
        {
            #region IDLE SPRITES

            /// create the idle sprites
            /// idle sprite NORTH
            idle_N_Sprites = new MapSprite[animationFrames];

            // North idle uses the left half of the row at y = 128. Frame k starts at x = 48k, so
            // indexes 0 to 4 map to x = 0, 48, 96, 144, 192.
            idle_N_Sprites[0] = new MapSprite(game);
            // The position copied here is still the origin during construction. Update overwrites
            // the position of whichever frame it shows, so only the active frame ever tracks the
            // swimmer.
            idle_N_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            // A new int array per sprite, so changing one frame's Dimensions never affects another
            // frame.
            idle_N_Sprites[0].Dimensions = new int[] { 48, 48 };
            // The rectangle is x, y, width, height in the source image. Only x changes across the
            // five north frames; y = 128 stays fixed for the row.
            idle_N_Sprites[0].SourceRect = new Rectangle(0, 128, 48, 48);
            idle_N_Sprites[0].TintColor = Color.White;
            // Every frame in all 24 arrays uses the same Primary update order and SpritesBottom
            // draw order. Switching between frames or sets therefore never changes layering
            // against other components.
            idle_N_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_N_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_N_Sprites[1] = new MapSprite(game);
            idle_N_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_N_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_N_Sprites[1].SourceRect = new Rectangle(48, 128, 48, 48);
            idle_N_Sprites[1].TintColor = Color.White;
            idle_N_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_N_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
         
            idle_N_Sprites[2] = new MapSprite(game);
            idle_N_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_N_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_N_Sprites[2].SourceRect = new Rectangle(96, 128, 48, 48);
            idle_N_Sprites[2].TintColor = Color.White;
            idle_N_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_N_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            idle_N_Sprites[3] = new MapSprite(game);
            idle_N_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_N_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_N_Sprites[3].SourceRect = new Rectangle(144, 128, 48, 48);
            idle_N_Sprites[3].TintColor = Color.White;
            idle_N_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_N_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            idle_N_Sprites[4] = new MapSprite(game);
            idle_N_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_N_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_N_Sprites[4].SourceRect = new Rectangle(192, 128, 48, 48);
            idle_N_Sprites[4].TintColor = Color.White;
            idle_N_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_N_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // idle sprite NORTH EAST
            idle_NE_Sprites = new MapSprite[animationFrames];

            // North east takes the right half of the y = 128 row, so frame k starts at x = 240 +
            // 48k, running from 240 to 432.
            idle_NE_Sprites[0] = new MapSprite(game);
            idle_NE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NE_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_NE_Sprites[0].SourceRect = new Rectangle(240, 128, 48, 48);
            idle_NE_Sprites[0].TintColor = Color.White;
            idle_NE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NE_Sprites[1] = new MapSprite(game);
            idle_NE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NE_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_NE_Sprites[1].SourceRect = new Rectangle(288, 128, 48, 48);
            idle_NE_Sprites[1].TintColor = Color.White;
            idle_NE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NE_Sprites[2] = new MapSprite(game);
            idle_NE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NE_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_NE_Sprites[2].SourceRect = new Rectangle(336, 128, 48, 48);
            idle_NE_Sprites[2].TintColor = Color.White;
            idle_NE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NE_Sprites[3] = new MapSprite(game);
            idle_NE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NE_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_NE_Sprites[3].SourceRect = new Rectangle(384, 128, 48, 48);
            idle_NE_Sprites[3].TintColor = Color.White;
            idle_NE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NE_Sprites[4] = new MapSprite(game);
            idle_NE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NE_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_NE_Sprites[4].SourceRect = new Rectangle(432, 128, 48, 48);
            idle_NE_Sprites[4].TintColor = Color.White;
            idle_NE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // idle sprite EAST
            idle_E_Sprites = new MapSprite[animationFrames];

            // East starts the y = 176 row at x = 0. East and south east idle frames share that
            // row, east on the left half.
            idle_E_Sprites[0] = new MapSprite(game);
            idle_E_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_E_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_E_Sprites[0].SourceRect = new Rectangle(0, 176, 48, 48);
            idle_E_Sprites[0].TintColor = Color.White;
            idle_E_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_E_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_E_Sprites[1] = new MapSprite(game);
            idle_E_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_E_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_E_Sprites[1].SourceRect = new Rectangle(48, 176, 48, 48);
            idle_E_Sprites[1].TintColor = Color.White;
            idle_E_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_E_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_E_Sprites[2] = new MapSprite(game);
            idle_E_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_E_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_E_Sprites[2].SourceRect = new Rectangle(96, 176, 48, 48);
            idle_E_Sprites[2].TintColor = Color.White;
            idle_E_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_E_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_E_Sprites[3] = new MapSprite(game);
            idle_E_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_E_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_E_Sprites[3].SourceRect = new Rectangle(144, 176, 48, 48);
            idle_E_Sprites[3].TintColor = Color.White;
            idle_E_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_E_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_E_Sprites[4] = new MapSprite(game);
            idle_E_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_E_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_E_Sprites[4].SourceRect = new Rectangle(192, 176, 48, 48);
            idle_E_Sprites[4].TintColor = Color.White;
            idle_E_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_E_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // idle sprite SOUTH EAST
            idle_SE_Sprites = new MapSprite[animationFrames];

            // South east takes the right half of the y = 176 row, x = 240 to 432.
            idle_SE_Sprites[0] = new MapSprite(game);
            idle_SE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SE_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_SE_Sprites[0].SourceRect = new Rectangle(240, 176, 48, 48);
            idle_SE_Sprites[0].TintColor = Color.White;
            idle_SE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SE_Sprites[1] = new MapSprite(game);
            idle_SE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SE_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_SE_Sprites[1].SourceRect = new Rectangle(288, 176, 48, 48);
            idle_SE_Sprites[1].TintColor = Color.White;
            idle_SE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SE_Sprites[2] = new MapSprite(game);
            idle_SE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SE_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_SE_Sprites[2].SourceRect = new Rectangle(336, 176, 48, 48);
            idle_SE_Sprites[2].TintColor = Color.White;
            idle_SE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SE_Sprites[3] = new MapSprite(game);
            idle_SE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SE_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_SE_Sprites[3].SourceRect = new Rectangle(384, 176, 48, 48);
            idle_SE_Sprites[3].TintColor = Color.White;
            idle_SE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SE_Sprites[4] = new MapSprite(game);
            idle_SE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SE_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_SE_Sprites[4].SourceRect = new Rectangle(432, 176, 48, 48);
            idle_SE_Sprites[4].TintColor = Color.White;
            idle_SE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // idle sprite SOUTH
            idle_S_Sprites = new MapSprite[animationFrames];

            // South idle uses the left half of the y = 32 row, x = 0 to 192. South is also the
            // heading the field starts with.
            idle_S_Sprites[0] = new MapSprite(game);
            idle_S_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_S_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_S_Sprites[0].SourceRect = new Rectangle(0, 32, 48, 48);
            idle_S_Sprites[0].TintColor = Color.White;
            idle_S_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_S_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_S_Sprites[1] = new MapSprite(game);
            idle_S_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_S_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_S_Sprites[1].SourceRect = new Rectangle(48, 32, 48, 48);
            idle_S_Sprites[1].TintColor = Color.White;
            idle_S_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_S_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_S_Sprites[2] = new MapSprite(game);
            idle_S_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_S_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_S_Sprites[2].SourceRect = new Rectangle(96, 32, 48, 48);
            idle_S_Sprites[2].TintColor = Color.White;
            idle_S_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_S_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_S_Sprites[3] = new MapSprite(game);
            idle_S_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_S_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_S_Sprites[3].SourceRect = new Rectangle(144, 32, 48, 48);
            idle_S_Sprites[3].TintColor = Color.White;
            idle_S_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_S_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_S_Sprites[4] = new MapSprite(game);
            idle_S_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_S_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_S_Sprites[4].SourceRect = new Rectangle(192, 32, 48, 48);
            idle_S_Sprites[4].TintColor = Color.White;
            idle_S_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_S_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // idle sprite SOUTH WEST
            idle_SW_Sprites = new MapSprite[animationFrames];

            // South west takes the right half of the y = 32 row, x = 240 to 432.
            idle_SW_Sprites[0] = new MapSprite(game);
            idle_SW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SW_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_SW_Sprites[0].SourceRect = new Rectangle(240, 32, 48, 48);
            idle_SW_Sprites[0].TintColor = Color.White;
            idle_SW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SW_Sprites[1] = new MapSprite(game);
            idle_SW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SW_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_SW_Sprites[1].SourceRect = new Rectangle(288, 32, 48, 48);
            idle_SW_Sprites[1].TintColor = Color.White;
            idle_SW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SW_Sprites[2] = new MapSprite(game);
            idle_SW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SW_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_SW_Sprites[2].SourceRect = new Rectangle(336, 32, 48, 48);
            idle_SW_Sprites[2].TintColor = Color.White;
            idle_SW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SW_Sprites[3] = new MapSprite(game);
            idle_SW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SW_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_SW_Sprites[3].SourceRect = new Rectangle(384, 32, 48, 48);
            idle_SW_Sprites[3].TintColor = Color.White;
            idle_SW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_SW_Sprites[4] = new MapSprite(game);
            idle_SW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_SW_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_SW_Sprites[4].SourceRect = new Rectangle(432, 32, 48, 48);
            idle_SW_Sprites[4].TintColor = Color.White;
            idle_SW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_SW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // idle sprite WEST
            idle_W_Sprites = new MapSprite[animationFrames];

            // West idle uses the left half of the y = 80 row, x = 0 to 192.
            idle_W_Sprites[0] = new MapSprite(game);
            idle_W_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_W_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_W_Sprites[0].SourceRect = new Rectangle(0, 80, 48, 48);
            idle_W_Sprites[0].TintColor = Color.White;
            idle_W_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_W_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_W_Sprites[1] = new MapSprite(game);
            idle_W_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_W_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_W_Sprites[1].SourceRect = new Rectangle(48, 80, 48, 48);
            idle_W_Sprites[1].TintColor = Color.White;
            idle_W_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_W_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_W_Sprites[2] = new MapSprite(game);
            idle_W_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_W_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_W_Sprites[2].SourceRect = new Rectangle(96, 80, 48, 48);
            idle_W_Sprites[2].TintColor = Color.White;
            idle_W_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_W_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_W_Sprites[3] = new MapSprite(game);
            idle_W_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_W_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_W_Sprites[3].SourceRect = new Rectangle(144, 80, 48, 48);
            idle_W_Sprites[3].TintColor = Color.White;
            idle_W_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_W_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_W_Sprites[4] = new MapSprite(game);
            idle_W_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_W_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_W_Sprites[4].SourceRect = new Rectangle(192, 80, 48, 48);
            idle_W_Sprites[4].TintColor = Color.White;
            idle_W_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_W_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // idle sprite NORTH WEST
            idle_NW_Sprites = new MapSprite[animationFrames];

            // North west takes the right half of the y = 80 row, x = 240 to 432, completing the
            // fourth idle row.
            idle_NW_Sprites[0] = new MapSprite(game);
            idle_NW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NW_Sprites[0].Dimensions = new int[] { 48, 48 };
            idle_NW_Sprites[0].SourceRect = new Rectangle(240, 80, 48, 48);
            idle_NW_Sprites[0].TintColor = Color.White;
            idle_NW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NW_Sprites[1] = new MapSprite(game);
            idle_NW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NW_Sprites[1].Dimensions = new int[] { 48, 48 };
            idle_NW_Sprites[1].SourceRect = new Rectangle(288, 80, 48, 48);
            idle_NW_Sprites[1].TintColor = Color.White;
            idle_NW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NW_Sprites[2] = new MapSprite(game);
            idle_NW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NW_Sprites[2].Dimensions = new int[] { 48, 48 };
            idle_NW_Sprites[2].SourceRect = new Rectangle(336, 80, 48, 48);
            idle_NW_Sprites[2].TintColor = Color.White;
            idle_NW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NW_Sprites[3] = new MapSprite(game);
            idle_NW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NW_Sprites[3].Dimensions = new int[] { 48, 48 };
            idle_NW_Sprites[3].SourceRect = new Rectangle(384, 80, 48, 48);
            idle_NW_Sprites[3].TintColor = Color.White;
            idle_NW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            idle_NW_Sprites[4] = new MapSprite(game);
            idle_NW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            idle_NW_Sprites[4].Dimensions = new int[] { 48, 48 };
            idle_NW_Sprites[4].SourceRect = new Rectangle(432, 80, 48, 48);
            idle_NW_Sprites[4].TintColor = Color.White;
            idle_NW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            idle_NW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            #endregion

        }

        /// <summary>
        /// Same layout as the idle set, moved down by 192 pixels (four 48-pixel rows). The rows are
        /// y = 224 (south, south west), 272 (west, north west), 320 (north, north east) and 368
        /// (east, south east), each split at x = 240 between two headings.
        /// </summary>
        private void BuildSwimForwardSprites()
        {
            #region SWIM FORWARD SPRITES

            /// create the forward sprite NORTH
            swim_Forward_N_Sprites = new MapSprite[animationFrames];

            // Forward north uses the left half of the y = 320 row, which is the idle north row at
            // 128 plus 192.
            swim_Forward_N_Sprites[0] = new MapSprite(game);
            swim_Forward_N_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_N_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_N_Sprites[0].SourceRect = new Rectangle(0, 320, 48, 48);
            swim_Forward_N_Sprites[0].TintColor = Color.White;
            swim_Forward_N_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_N_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_N_Sprites[1] = new MapSprite(game);
            swim_Forward_N_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_N_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_N_Sprites[1].SourceRect = new Rectangle(48, 320, 48, 48);
            swim_Forward_N_Sprites[1].TintColor = Color.White;
            swim_Forward_N_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_N_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_N_Sprites[2] = new MapSprite(game);
            swim_Forward_N_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_N_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_N_Sprites[2].SourceRect = new Rectangle(96, 320, 48, 48);
            swim_Forward_N_Sprites[2].TintColor = Color.White;
            swim_Forward_N_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_N_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_N_Sprites[3] = new MapSprite(game);
            swim_Forward_N_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_N_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_N_Sprites[3].SourceRect = new Rectangle(144, 320, 48, 48);
            swim_Forward_N_Sprites[3].TintColor = Color.White;
            swim_Forward_N_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_N_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_N_Sprites[4] = new MapSprite(game);
            swim_Forward_N_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_N_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_N_Sprites[4].SourceRect = new Rectangle(192, 320, 48, 48);
            swim_Forward_N_Sprites[4].TintColor = Color.White;
            swim_Forward_N_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_N_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // forward sprite NORTH EAST
            swim_Forward_NE_Sprites = new MapSprite[animationFrames];

            // Forward north east takes the right half of the y = 320 row, x = 240 to 432.
            swim_Forward_NE_Sprites[0] = new MapSprite(game);
            swim_Forward_NE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NE_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_NE_Sprites[0].SourceRect = new Rectangle(240, 320, 48, 48);
            swim_Forward_NE_Sprites[0].TintColor = Color.White;
            swim_Forward_NE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NE_Sprites[1] = new MapSprite(game);
            swim_Forward_NE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NE_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_NE_Sprites[1].SourceRect = new Rectangle(288, 320, 48, 48);
            swim_Forward_NE_Sprites[1].TintColor = Color.White;
            swim_Forward_NE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NE_Sprites[2] = new MapSprite(game);
            swim_Forward_NE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NE_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_NE_Sprites[2].SourceRect = new Rectangle(336, 320, 48, 48);
            swim_Forward_NE_Sprites[2].TintColor = Color.White;
            swim_Forward_NE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NE_Sprites[3] = new MapSprite(game);
            swim_Forward_NE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NE_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_NE_Sprites[3].SourceRect = new Rectangle(384, 320, 48, 48);
            swim_Forward_NE_Sprites[3].TintColor = Color.White;
            swim_Forward_NE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NE_Sprites[4] = new MapSprite(game);
            swim_Forward_NE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NE_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_NE_Sprites[4].SourceRect = new Rectangle(432, 320, 48, 48);
            swim_Forward_NE_Sprites[4].TintColor = Color.White;
            swim_Forward_NE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // forward sprite EAST
            swim_Forward_E_Sprites = new MapSprite[animationFrames];

            // Forward east uses the left half of the y = 368 row, which is idle east at 176 plus
            // 192.
            swim_Forward_E_Sprites[0] = new MapSprite(game);
            swim_Forward_E_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_E_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_E_Sprites[0].SourceRect = new Rectangle(0, 368, 48, 48);
            swim_Forward_E_Sprites[0].TintColor = Color.White;
            swim_Forward_E_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_E_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_E_Sprites[1] = new MapSprite(game);
            swim_Forward_E_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_E_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_E_Sprites[1].SourceRect = new Rectangle(48, 368, 48, 48);
            swim_Forward_E_Sprites[1].TintColor = Color.White;
            swim_Forward_E_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_E_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_E_Sprites[2] = new MapSprite(game);
            swim_Forward_E_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_E_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_E_Sprites[2].SourceRect = new Rectangle(96, 368, 48, 48);
            swim_Forward_E_Sprites[2].TintColor = Color.White;
            swim_Forward_E_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_E_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_E_Sprites[3] = new MapSprite(game);
            swim_Forward_E_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_E_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_E_Sprites[3].SourceRect = new Rectangle(144, 368, 48, 48);
            swim_Forward_E_Sprites[3].TintColor = Color.White;
            swim_Forward_E_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_E_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_E_Sprites[4] = new MapSprite(game);
            swim_Forward_E_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_E_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_E_Sprites[4].SourceRect = new Rectangle(192, 368, 48, 48);
            swim_Forward_E_Sprites[4].TintColor = Color.White;
            swim_Forward_E_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_E_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // forward sprite SOUTH EAST
            swim_Forward_SE_Sprites = new MapSprite[animationFrames];

            // Forward south east takes the right half of the y = 368 row.
            swim_Forward_SE_Sprites[0] = new MapSprite(game);
            swim_Forward_SE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SE_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_SE_Sprites[0].SourceRect = new Rectangle(240, 368, 48, 48);
            swim_Forward_SE_Sprites[0].TintColor = Color.White;
            swim_Forward_SE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SE_Sprites[1] = new MapSprite(game);
            swim_Forward_SE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SE_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_SE_Sprites[1].SourceRect = new Rectangle(288, 368, 48, 48);
            swim_Forward_SE_Sprites[1].TintColor = Color.White;
            swim_Forward_SE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SE_Sprites[2] = new MapSprite(game);
            swim_Forward_SE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SE_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_SE_Sprites[2].SourceRect = new Rectangle(336, 368, 48, 48);
            swim_Forward_SE_Sprites[2].TintColor = Color.White;
            swim_Forward_SE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SE_Sprites[3] = new MapSprite(game);
            swim_Forward_SE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SE_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_SE_Sprites[3].SourceRect = new Rectangle(384, 368, 48, 48);
            swim_Forward_SE_Sprites[3].TintColor = Color.White;
            swim_Forward_SE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SE_Sprites[4] = new MapSprite(game);
            swim_Forward_SE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SE_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_SE_Sprites[4].SourceRect = new Rectangle(432, 368, 48, 48);
            swim_Forward_SE_Sprites[4].TintColor = Color.White;
            swim_Forward_SE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // forward sprite SOUTH
            swim_Forward_S_Sprites = new MapSprite[animationFrames];

            // Forward south uses the left half of the y = 224 row, which is idle south at 32 plus
            // 192.
            swim_Forward_S_Sprites[0] = new MapSprite(game);
            swim_Forward_S_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_S_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_S_Sprites[0].SourceRect = new Rectangle(0, 224, 48, 48);
            swim_Forward_S_Sprites[0].TintColor = Color.White;
            swim_Forward_S_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_S_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_S_Sprites[1] = new MapSprite(game);
            swim_Forward_S_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_S_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_S_Sprites[1].SourceRect = new Rectangle(48, 224, 48, 48);
            swim_Forward_S_Sprites[1].TintColor = Color.White;
            swim_Forward_S_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_S_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_S_Sprites[2] = new MapSprite(game);
            swim_Forward_S_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_S_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_S_Sprites[2].SourceRect = new Rectangle(96, 224, 48, 48);
            swim_Forward_S_Sprites[2].TintColor = Color.White;
            swim_Forward_S_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_S_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_S_Sprites[3] = new MapSprite(game);
            swim_Forward_S_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_S_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_S_Sprites[3].SourceRect = new Rectangle(144, 224, 48, 48);
            swim_Forward_S_Sprites[3].TintColor = Color.White;
            swim_Forward_S_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_S_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_S_Sprites[4] = new MapSprite(game);
            swim_Forward_S_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_S_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_S_Sprites[4].SourceRect = new Rectangle(192, 224, 48, 48);
            swim_Forward_S_Sprites[4].TintColor = Color.White;
            swim_Forward_S_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_S_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            // forward sprite SOUTH WEST
            swim_Forward_SW_Sprites = new MapSprite[animationFrames];

            // Forward south west takes the right half of the y = 224 row.
            swim_Forward_SW_Sprites[0] = new MapSprite(game);
            swim_Forward_SW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SW_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_SW_Sprites[0].SourceRect = new Rectangle(240, 224, 48, 48);
            swim_Forward_SW_Sprites[0].TintColor = Color.White;
            swim_Forward_SW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SW_Sprites[1] = new MapSprite(game);
            swim_Forward_SW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SW_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_SW_Sprites[1].SourceRect = new Rectangle(288, 224, 48, 48);
            swim_Forward_SW_Sprites[1].TintColor = Color.White;
            swim_Forward_SW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SW_Sprites[2] = new MapSprite(game);
            swim_Forward_SW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SW_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_SW_Sprites[2].SourceRect = new Rectangle(336, 224, 48, 48);
            swim_Forward_SW_Sprites[2].TintColor = Color.White;
            swim_Forward_SW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SW_Sprites[3] = new MapSprite(game);
            swim_Forward_SW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SW_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_SW_Sprites[3].SourceRect = new Rectangle(384, 224, 48, 48);
            swim_Forward_SW_Sprites[3].TintColor = Color.White;
            swim_Forward_SW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_SW_Sprites[4] = new MapSprite(game);
            swim_Forward_SW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_SW_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_SW_Sprites[4].SourceRect = new Rectangle(432, 224, 48, 48);
            swim_Forward_SW_Sprites[4].TintColor = Color.White;
            swim_Forward_SW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_SW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // forward sprite WEST
            swim_Forward_W_Sprites = new MapSprite[animationFrames];

            // Forward west uses the left half of the y = 272 row, which is idle west at 80 plus
            // 192.
            swim_Forward_W_Sprites[0] = new MapSprite(game);
            swim_Forward_W_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_W_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_W_Sprites[0].SourceRect = new Rectangle(0, 272, 48, 48);
            swim_Forward_W_Sprites[0].TintColor = Color.White;
            swim_Forward_W_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_W_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_W_Sprites[1] = new MapSprite(game);
            swim_Forward_W_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_W_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_W_Sprites[1].SourceRect = new Rectangle(48, 272, 48, 48);
            swim_Forward_W_Sprites[1].TintColor = Color.White;
            swim_Forward_W_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_W_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_W_Sprites[2] = new MapSprite(game);
            swim_Forward_W_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_W_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_W_Sprites[2].SourceRect = new Rectangle(96, 272, 48, 48);
            swim_Forward_W_Sprites[2].TintColor = Color.White;
            swim_Forward_W_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_W_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_W_Sprites[3] = new MapSprite(game);
            swim_Forward_W_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_W_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_W_Sprites[3].SourceRect = new Rectangle(144, 272, 48, 48);
            swim_Forward_W_Sprites[3].TintColor = Color.White;
            swim_Forward_W_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_W_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_W_Sprites[4] = new MapSprite(game);
            swim_Forward_W_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_W_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_W_Sprites[4].SourceRect = new Rectangle(192, 272, 48, 48);
            swim_Forward_W_Sprites[4].TintColor = Color.White;
            swim_Forward_W_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_W_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // forward sprite NORTH WEST
            swim_Forward_NW_Sprites = new MapSprite[animationFrames];

            // Forward north west takes the right half of the y = 272 row.
            swim_Forward_NW_Sprites[0] = new MapSprite(game);
            swim_Forward_NW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NW_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Forward_NW_Sprites[0].SourceRect = new Rectangle(240, 272, 48, 48);
            swim_Forward_NW_Sprites[0].TintColor = Color.White;
            swim_Forward_NW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NW_Sprites[1] = new MapSprite(game);
            swim_Forward_NW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NW_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Forward_NW_Sprites[1].SourceRect = new Rectangle(288, 272, 48, 48);
            swim_Forward_NW_Sprites[1].TintColor = Color.White;
            swim_Forward_NW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NW_Sprites[2] = new MapSprite(game);
            swim_Forward_NW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NW_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Forward_NW_Sprites[2].SourceRect = new Rectangle(336, 272, 48, 48);
            swim_Forward_NW_Sprites[2].TintColor = Color.White;
            swim_Forward_NW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NW_Sprites[3] = new MapSprite(game);
            swim_Forward_NW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NW_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Forward_NW_Sprites[3].SourceRect = new Rectangle(384, 272, 48, 48);
            swim_Forward_NW_Sprites[3].TintColor = Color.White;
            swim_Forward_NW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Forward_NW_Sprites[4] = new MapSprite(game);
            swim_Forward_NW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Forward_NW_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Forward_NW_Sprites[4].SourceRect = new Rectangle(432, 272, 48, 48);
            swim_Forward_NW_Sprites[4].TintColor = Color.White;
            swim_Forward_NW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Forward_NW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            #endregion

        }

        /// <summary>
        /// Third copy of the layout, another 192 pixels lower: y = 416 (south, south west), 464
        /// (west, north west), 512 (north, north east) and 560 (east, south east). Frames cannot
        /// grow past five without moving the second heading of each row, because a sixth cell at x
        /// = 240 is where that second heading begins.
        /// </summary>
        private void BuildSwimBackwardsSprites()
        {
            #region SWIM BACKWARDS

            /// create the Swim BACKWARDS sprite NORTH
            swim_Backwards_N_Sprites = new MapSprite[animationFrames];

            // Backward north uses the left half of the y = 512 row, which is forward north at 320
            // plus 192.
            swim_Backwards_N_Sprites[0] = new MapSprite(game);
            swim_Backwards_N_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_N_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_N_Sprites[0].SourceRect = new Rectangle(0, 512, 48, 48);
            swim_Backwards_N_Sprites[0].TintColor = Color.White;
            swim_Backwards_N_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_N_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_N_Sprites[1] = new MapSprite(game);
            swim_Backwards_N_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_N_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_N_Sprites[1].SourceRect = new Rectangle(48, 512, 48, 48);
            swim_Backwards_N_Sprites[1].TintColor = Color.White;
            swim_Backwards_N_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_N_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_N_Sprites[2] = new MapSprite(game);
            swim_Backwards_N_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_N_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_N_Sprites[2].SourceRect = new Rectangle(96, 512, 48, 48);
            swim_Backwards_N_Sprites[2].TintColor = Color.White;
            swim_Backwards_N_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_N_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_N_Sprites[3] = new MapSprite(game);
            swim_Backwards_N_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_N_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_N_Sprites[3].SourceRect = new Rectangle(144, 512, 48, 48);
            swim_Backwards_N_Sprites[3].TintColor = Color.White;
            swim_Backwards_N_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_N_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_N_Sprites[4] = new MapSprite(game);
            swim_Backwards_N_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_N_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_N_Sprites[4].SourceRect = new Rectangle(192, 512, 48, 48);
            swim_Backwards_N_Sprites[4].TintColor = Color.White;
            swim_Backwards_N_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_N_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite NORTH EAST
            swim_Backwards_NE_Sprites = new MapSprite[animationFrames];

            // Backward north east takes the right half of the y = 512 row, x = 240 to 432.
            swim_Backwards_NE_Sprites[0] = new MapSprite(game);
            swim_Backwards_NE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NE_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NE_Sprites[0].SourceRect = new Rectangle(240, 512, 48, 48);
            swim_Backwards_NE_Sprites[0].TintColor = Color.White;
            swim_Backwards_NE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NE_Sprites[1] = new MapSprite(game);
            swim_Backwards_NE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NE_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NE_Sprites[1].SourceRect = new Rectangle(288, 512, 48, 48);
            swim_Backwards_NE_Sprites[1].TintColor = Color.White;
            swim_Backwards_NE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NE_Sprites[2] = new MapSprite(game);
            swim_Backwards_NE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NE_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NE_Sprites[2].SourceRect = new Rectangle(336, 512, 48, 48);
            swim_Backwards_NE_Sprites[2].TintColor = Color.White;
            swim_Backwards_NE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NE_Sprites[3] = new MapSprite(game);
            swim_Backwards_NE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NE_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NE_Sprites[3].SourceRect = new Rectangle(384, 512, 48, 48);
            swim_Backwards_NE_Sprites[3].TintColor = Color.White;
            swim_Backwards_NE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NE_Sprites[4] = new MapSprite(game);
            swim_Backwards_NE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NE_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NE_Sprites[4].SourceRect = new Rectangle(432, 512, 48, 48);
            swim_Backwards_NE_Sprites[4].TintColor = Color.White;
            swim_Backwards_NE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite EAST
            swim_Backwards_E_Sprites = new MapSprite[animationFrames];

            // Backward east uses the left half of the y = 560 row, the lowest row any set reads.
            swim_Backwards_E_Sprites[0] = new MapSprite(game);
            swim_Backwards_E_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_E_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_E_Sprites[0].SourceRect = new Rectangle(0, 560, 48, 48);
            swim_Backwards_E_Sprites[0].TintColor = Color.White;
            swim_Backwards_E_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_E_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_E_Sprites[1] = new MapSprite(game);
            swim_Backwards_E_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_E_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_E_Sprites[1].SourceRect = new Rectangle(48, 560, 48, 48);
            swim_Backwards_E_Sprites[1].TintColor = Color.White;
            swim_Backwards_E_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_E_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_E_Sprites[2] = new MapSprite(game);
            swim_Backwards_E_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_E_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_E_Sprites[2].SourceRect = new Rectangle(96, 560, 48, 48);
            swim_Backwards_E_Sprites[2].TintColor = Color.White;
            swim_Backwards_E_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_E_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_E_Sprites[3] = new MapSprite(game);
            swim_Backwards_E_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_E_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_E_Sprites[3].SourceRect = new Rectangle(144, 560, 48, 48);
            swim_Backwards_E_Sprites[3].TintColor = Color.White;
            swim_Backwards_E_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_E_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_E_Sprites[4] = new MapSprite(game);
            swim_Backwards_E_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_E_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_E_Sprites[4].SourceRect = new Rectangle(192, 560, 48, 48);
            swim_Backwards_E_Sprites[4].TintColor = Color.White;
            swim_Backwards_E_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_E_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite SOUTH EAST
            swim_Backwards_SE_Sprites = new MapSprite[animationFrames];

            // Backward south east takes the right half of the y = 560 row.
            swim_Backwards_SE_Sprites[0] = new MapSprite(game);
            swim_Backwards_SE_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SE_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SE_Sprites[0].SourceRect = new Rectangle(240, 560, 48, 48);
            swim_Backwards_SE_Sprites[0].TintColor = Color.White;
            swim_Backwards_SE_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SE_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SE_Sprites[1] = new MapSprite(game);
            swim_Backwards_SE_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SE_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SE_Sprites[1].SourceRect = new Rectangle(288, 560, 48, 48);
            swim_Backwards_SE_Sprites[1].TintColor = Color.White;
            swim_Backwards_SE_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SE_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SE_Sprites[2] = new MapSprite(game);
            swim_Backwards_SE_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SE_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SE_Sprites[2].SourceRect = new Rectangle(336, 560, 48, 48);
            swim_Backwards_SE_Sprites[2].TintColor = Color.White;
            swim_Backwards_SE_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SE_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SE_Sprites[3] = new MapSprite(game);
            swim_Backwards_SE_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SE_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SE_Sprites[3].SourceRect = new Rectangle(384, 560, 48, 48);
            swim_Backwards_SE_Sprites[3].TintColor = Color.White;
            swim_Backwards_SE_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SE_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SE_Sprites[4] = new MapSprite(game);
            swim_Backwards_SE_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SE_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SE_Sprites[4].SourceRect = new Rectangle(432, 560, 48, 48);
            swim_Backwards_SE_Sprites[4].TintColor = Color.White;
            swim_Backwards_SE_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SE_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite SOUTH
            swim_Backwards_S_Sprites = new MapSprite[animationFrames];

            // Backward south uses the left half of the y = 416 row, which is forward south at 224
            // plus 192.
            swim_Backwards_S_Sprites[0] = new MapSprite(game);
            swim_Backwards_S_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_S_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_S_Sprites[0].SourceRect = new Rectangle(0, 416, 48, 48);
            swim_Backwards_S_Sprites[0].TintColor = Color.White;
            swim_Backwards_S_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_S_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_S_Sprites[1] = new MapSprite(game);
            swim_Backwards_S_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_S_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_S_Sprites[1].SourceRect = new Rectangle(48, 416, 48, 48);
            swim_Backwards_S_Sprites[1].TintColor = Color.White;
            swim_Backwards_S_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_S_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_S_Sprites[2] = new MapSprite(game);
            swim_Backwards_S_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_S_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_S_Sprites[2].SourceRect = new Rectangle(96, 416, 48, 48);
            swim_Backwards_S_Sprites[2].TintColor = Color.White;
            swim_Backwards_S_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_S_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_S_Sprites[3] = new MapSprite(game);
            swim_Backwards_S_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_S_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_S_Sprites[3].SourceRect = new Rectangle(144, 416, 48, 48);
            swim_Backwards_S_Sprites[3].TintColor = Color.White;
            swim_Backwards_S_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_S_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_S_Sprites[4] = new MapSprite(game);
            swim_Backwards_S_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_S_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_S_Sprites[4].SourceRect = new Rectangle(192, 416, 48, 48);
            swim_Backwards_S_Sprites[4].TintColor = Color.White;
            swim_Backwards_S_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_S_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite SOUTH WEST
            swim_Backwards_SW_Sprites = new MapSprite[animationFrames];

            // Backward south west takes the right half of the y = 416 row.
            swim_Backwards_SW_Sprites[0] = new MapSprite(game);
            swim_Backwards_SW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SW_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SW_Sprites[0].SourceRect = new Rectangle(240, 416, 48, 48);
            swim_Backwards_SW_Sprites[0].TintColor = Color.White;
            swim_Backwards_SW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SW_Sprites[1] = new MapSprite(game);
            swim_Backwards_SW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SW_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SW_Sprites[1].SourceRect = new Rectangle(288, 416, 48, 48);
            swim_Backwards_SW_Sprites[1].TintColor = Color.White;
            swim_Backwards_SW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SW_Sprites[2] = new MapSprite(game);
            swim_Backwards_SW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SW_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SW_Sprites[2].SourceRect = new Rectangle(336, 416, 48, 48);
            swim_Backwards_SW_Sprites[2].TintColor = Color.White;
            swim_Backwards_SW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SW_Sprites[3] = new MapSprite(game);
            swim_Backwards_SW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SW_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SW_Sprites[3].SourceRect = new Rectangle(384, 416, 48, 48);
            swim_Backwards_SW_Sprites[3].TintColor = Color.White;
            swim_Backwards_SW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_SW_Sprites[4] = new MapSprite(game);
            swim_Backwards_SW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_SW_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_SW_Sprites[4].SourceRect = new Rectangle(432, 416, 48, 48);
            swim_Backwards_SW_Sprites[4].TintColor = Color.White;
            swim_Backwards_SW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_SW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite WEST
            swim_Backwards_W_Sprites = new MapSprite[animationFrames];

            // Backward west uses the left half of the y = 464 row, which is forward west at 272
            // plus 192.
            swim_Backwards_W_Sprites[0] = new MapSprite(game);
            swim_Backwards_W_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_W_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_W_Sprites[0].SourceRect = new Rectangle(0, 464, 48, 48);
            swim_Backwards_W_Sprites[0].TintColor = Color.White;
            swim_Backwards_W_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_W_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_W_Sprites[1] = new MapSprite(game);
            swim_Backwards_W_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_W_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_W_Sprites[1].SourceRect = new Rectangle(48, 464, 48, 48);
            swim_Backwards_W_Sprites[1].TintColor = Color.White;
            swim_Backwards_W_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_W_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_W_Sprites[2] = new MapSprite(game);
            swim_Backwards_W_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_W_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_W_Sprites[2].SourceRect = new Rectangle(96, 464, 48, 48);
            swim_Backwards_W_Sprites[2].TintColor = Color.White;
            swim_Backwards_W_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_W_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_W_Sprites[3] = new MapSprite(game);
            swim_Backwards_W_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_W_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_W_Sprites[3].SourceRect = new Rectangle(144, 464, 48, 48);
            swim_Backwards_W_Sprites[3].TintColor = Color.White;
            swim_Backwards_W_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_W_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_W_Sprites[4] = new MapSprite(game);
            swim_Backwards_W_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_W_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_W_Sprites[4].SourceRect = new Rectangle(192, 464, 48, 48);
            swim_Backwards_W_Sprites[4].TintColor = Color.White;
            swim_Backwards_W_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_W_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;

            // backwards sprite NORTH WEST
            swim_Backwards_NW_Sprites = new MapSprite[animationFrames];

            // Backward north west takes the right half of the y = 464 row, the last of the 24
            // arrays.
            swim_Backwards_NW_Sprites[0] = new MapSprite(game);
            swim_Backwards_NW_Sprites[0].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NW_Sprites[0].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NW_Sprites[0].SourceRect = new Rectangle(240, 464, 48, 48);
            swim_Backwards_NW_Sprites[0].TintColor = Color.White;
            swim_Backwards_NW_Sprites[0].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NW_Sprites[0].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NW_Sprites[1] = new MapSprite(game);
            swim_Backwards_NW_Sprites[1].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NW_Sprites[1].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NW_Sprites[1].SourceRect = new Rectangle(288, 464, 48, 48);
            swim_Backwards_NW_Sprites[1].TintColor = Color.White;
            swim_Backwards_NW_Sprites[1].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NW_Sprites[1].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NW_Sprites[2] = new MapSprite(game);
            swim_Backwards_NW_Sprites[2].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NW_Sprites[2].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NW_Sprites[2].SourceRect = new Rectangle(336, 464, 48, 48);
            swim_Backwards_NW_Sprites[2].TintColor = Color.White;
            swim_Backwards_NW_Sprites[2].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NW_Sprites[2].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NW_Sprites[3] = new MapSprite(game);
            swim_Backwards_NW_Sprites[3].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NW_Sprites[3].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NW_Sprites[3].SourceRect = new Rectangle(384, 464, 48, 48);
            swim_Backwards_NW_Sprites[3].TintColor = Color.White;
            swim_Backwards_NW_Sprites[3].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NW_Sprites[3].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            
            swim_Backwards_NW_Sprites[4] = new MapSprite(game);
            swim_Backwards_NW_Sprites[4].MapPosition = new Vector2(MapPosition.X, MapPosition.Y);
            swim_Backwards_NW_Sprites[4].Dimensions = new int[] { 48, 48 };
            swim_Backwards_NW_Sprites[4].SourceRect = new Rectangle(432, 464, 48, 48);
            swim_Backwards_NW_Sprites[4].TintColor = Color.White;
            swim_Backwards_NW_Sprites[4].UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Primary;
            swim_Backwards_NW_Sprites[4].DrawOrder = (int)ResistJamGame.DrawOrderEnum.SpritesBottom;
            #endregion
        }
        #endregion

        #region Update / Startup / Shutdown
        /// <summary>
        /// Runs once per game update in a fixed order: pause gate, dying countdown, health and
        /// finish checks, and removal of last update's sprite. Then come throttled input, movement,
        /// shot ageing, throttled firing, the animation step, re-adding the chosen sprite and the
        /// scroll flag. Movement comes before the sprite is placed, so the drawn frame always
        /// carries this update's position.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

            // While paused nothing advances. Counters, velocity, shots and sprite registration
            // stay as they are, so the frame added by the previous update remains in
            // game.Components.
            if (game.GamePaused)
            {
                return;
            }

            // Dying does not stop the rest of this method. With AllowUserInput off, HandleInput
            // can only decay the velocity and set the idle state, so the swimmer drifts to a halt
            // and shows idle frames until the countdown ends.
            if (isPlayerDying)
            {
                // The counter is set to 180 and decremented on each of the next 180 updates, so
                // the request is raised on the 181st update after death. The method then returns
                // before anything else, and it raises the same request on every later update
                // because the counter stays at 0.
                if (playerDyingCounter == 0)
                {
                    game.IngameLevelGameOverRequested = true;
                    return;
                }
                else
                {
                    playerDyingCounter--;
                }
            }

            // Both checks need AllowUserInput. Once the health check has switched input off it
            // cannot fire again, and the finish tile is no longer tested while dying or during any
            // other phase that turns input off.
            if (game.AllowUserInput)
            {
                HandlePlayerHealthCheck();
                HandleSpecialTilesCheck();
            }

            /// remove this unit's sprite from the game
            /// this removes the hidden sprite from the game, don't mind it
            
            if (activeSpriteAnimation != null)
            {
                // Removes the frame that the end of the previous update added, using last update's
                // activeSpriteAnimation and animationFrame. Both change later in this method, so
                // this removal has to come first; otherwise the old frame would stay registered
                // next to the new one. On the very first update the array is still null and
                // nothing is removed.
                game.Components.Remove(activeSpriteAnimation[animationFrame]);
            }
            
            /// handle input if needed
            if (inputPollCounter >= inputPollInterval)
            {
                // The counter starts equal to the interval, so input is read on the first update.
                // Afterwards it resets to 0 and counts up to 15, so input is read once every 16
                // updates. Turning, acceleration and decay therefore all happen at that rate.
                HandleInput();
                inputPollCounter = 0;
            }
            else
            {
                inputPollCounter++;
            }

            // Runs on every update with the velocity left by the last input poll. Only the
            // velocity changes at poll rate; the position changes every update.
            Move(gameTime);

            /// handle shots flying
            HandleShots(gameTime);

            // Shots are aged before new ones are fired, so a shot fired this update is first
            // decremented on the next update and lives its full LifetimeFrames. Firing uses the
            // same counter scheme as input with interval 30: it may fire on the first update, then
            // once every 31 updates.
            if (shotPollIntervalCounter >= shotPollInterval)
            {
                HandleShooting();
                shotPollIntervalCounter = 0;
            }
            else
            {
                shotPollIntervalCounter++;
            }

            /// handle animation frame counting
            if (currHoldFrame >= holdFrames)
            {
                // Each cell is held while currHoldFrame counts from 0 to 10, and the step happens
                // on the update after that. Every cell is therefore shown for 11 updates, and a
                // full five-frame loop takes 55. The index is shared by all 24 arrays, so a change
                // of heading or state continues at the same point in the loop.
                currHoldFrame = 0;
                animationFrame++;
                // Wraps index 5 back to 0. The Build methods size every array with
                // animationFrames, so this keeps the index in range for whichever array is active.
                if (animationFrame >= animationFrames)
                {
                    animationFrame = 0;
                }
            }
            else
            {
                currHoldFrame++;
            }

            /// update the sprite that needs to be drawn to the one pointed to by animationFrame
            SetAnimationForHeading();
            
            /// add this to the game again
            game.Components.Add(activeSpriteAnimation[animationFrame]);
            // Vector2 is a struct, so the sprite receives a copy of the current position and does
            // not follow later changes until the next update assigns it again. Adding and
            // positioning happen after SetAnimationForHeading, so activeSpriteAnimation is
            // non-null from the first update on.
            activeSpriteAnimation[animationFrame].MapPosition = MapPosition;
            
            /// verify scrolling boundaries
            // Vertical scrolling is enabled only while the swimmer is below the map centre,
            // measured in pixels.
            if ((int)(MapPosition.Y - game.MapCenterPixels.Y) > 0)
            {
                // Uses the integer part of the difference. A swimmer less than one pixel below the
                // centre still counts as not below it: Y = centre + 0.6 gives (int)0.6 = 0, and
                // scrolling stays off.
                game.EnableScrollingY = true;
            }
            else
            {
                game.EnableScrollingY = false;
            }
        }
        #endregion
        #region Member methods
        // starts the entity up
        public void Startup()
        {

        }

        /// <summary>
        /// shuts the entity down
        /// </summary>
        public void Shutdown()
        {
            // Only the frame added by the last Update is in game.Components; each earlier frame
            // was removed by the update after it. Removing this one takes the swimmer off screen,
            // and the other 119 frame sprites need no removal.
            if(activeSpriteAnimation != null)
                game.Components.Remove(activeSpriteAnimation[animationFrame]);

            // Shots are shut down from the end of the list backwards and removed from
            // game.Components, as in HandleShots.
            for (int i = cigarettePackShots.Count - 1; i >= 0; i--)
            {
                // The shot leaves the component list before its own Shutdown runs, and its slot is
                // nulled before RemoveAt. After the loop the list is empty. Unlike expiry in
                // HandleShots, no explosion sound or smoke puff is produced here.
                game.Components.Remove(cigarettePackShots[i]);
                cigarettePackShots[i].Shutdown();
                cigarettePackShots[i] = null;
                cigarettePackShots.RemoveAt(i);
            }

            for (int i = cashStackShots.Count - 1; i >= 0; i--)
            {
                // Same teardown for the second shot list. On a second call to Shutdown both loops
                // find empty lists and do nothing.
                game.Components.Remove(cashStackShots[i]);
                cashStackShots[i].Shutdown();
                cashStackShots[i] = null;
                cashStackShots.RemoveAt(i);
            }
        }
    
        /// <summary>
        /// handles the input of the player, movement wise
        /// </summary>
        private void HandleInput()
        {
            // Both devices are read on every poll, and the pad state comes from the game's own
            // wrapper. Pad and keyboard are combined with OR throughout, so either can drive any
            // action.
            GamePadState gamePadState = game.GetGamePadState();
            KeyboardState keyboardState = Keyboard.GetState();

            /// turn left
            if ((gamePadState.Buttons.B != ButtonState.Pressed && gamePadState.Buttons.X == ButtonState.Pressed) || keyboardState.IsKeyDown(Keys.Left))
            {
                // The left test wins when both apply, so holding both arrow keys turns left. On
                // the pad, X alone turns left and B alone turns right; both together match neither
                // pad test. A held input turns another 45 degrees on every poll, that is every 16
                // updates. With input off, the branch is entered but changes nothing.
                if (game.AllowUserInput)
                    TurnLeft();
            }
            /// turn right
            else if ((gamePadState.Buttons.B == ButtonState.Pressed && gamePadState.Buttons.X != ButtonState.Pressed) || keyboardState.IsKeyDown(Keys.Right))
            {
                if (game.AllowUserInput)
                    TurnRight();
            }

            /// accelerate forwards
            if (game.AllowUserInput && (gamePadState.Triggers.Right >= 0.25f || keyboardState.IsKeyDown(Keys.W)))
            {
                // Forward wins over backward. With the right trigger at 0.25 or more, or W held,
                // the backward test is never reached. A trigger pressed less than a quarter of its
                // travel counts as released.
                AccelerateForward();
                /// turn on forward animation
                state = ResistJamGame.UnitState.ForwardMoving;
            }
            else
            {
                /// accelerate backwards
                if (game.AllowUserInput && (gamePadState.Triggers.Left >= 0.25f || keyboardState.IsKeyDown(Keys.S)))
                {
                    // The velocity may still be positive here. From 64, backward polls give 40,
                    // 16, then -8, so the swimmer slows and then reverses while the backward
                    // frames are already showing.
                    AccelerateBackwards();
                    /// turn on backward animation
                    state = ResistJamGame.UnitState.BackwardMoving;
                }
                else
                {
                    // Reached when no drive input is held and also whenever AllowUserInput is
                    // false. Switching input off therefore brakes the swimmer by velocityDecay per
                    // poll and shows idle frames.
                    DecayVelocity();
                    state = ResistJamGame.UnitState.Idle;
                }
            }
            
        }

        /// <summary>
        /// turn left by 45 degree
        /// </summary>
        private void TurnLeft()
        {
            // Steps counter-clockwise through the eight compass headings: N to NW to W to SW to S
            // to SE to E to NE and back to N. A heading value outside these eight cases matches
            // nothing and is left unchanged.
            switch (heading)
            {
                case ResistJamGame.UnitHeading.N:
                    heading = ResistJamGame.UnitHeading.NW;
                    break;
                case ResistJamGame.UnitHeading.NE:
                    heading = ResistJamGame.UnitHeading.N;
                    break;
                case ResistJamGame.UnitHeading.E:
                    heading = ResistJamGame.UnitHeading.NE;
                    break;
                case ResistJamGame.UnitHeading.SE:
                    heading = ResistJamGame.UnitHeading.E;
                    break;
                case ResistJamGame.UnitHeading.S:
                    heading = ResistJamGame.UnitHeading.SE;
                    break;
                case ResistJamGame.UnitHeading.SW:
                    heading = ResistJamGame.UnitHeading.S;
                    break;
                case ResistJamGame.UnitHeading.W:
                    heading = ResistJamGame.UnitHeading.SW;
                    break;
                case ResistJamGame.UnitHeading.NW:
                    heading = ResistJamGame.UnitHeading.W;
                    break;
            }
        }

        /// <summary>
        /// turn right 45 degree
        /// </summary>
        private void TurnRight()
        {
            // Clockwise mirror of TurnLeft. For each of the eight headings, one TurnLeft followed
            // by one TurnRight returns to the starting value, and eight calls in a row come back
            // to the start.
            switch (heading)
            {
                case ResistJamGame.UnitHeading.N:
                    heading = ResistJamGame.UnitHeading.NE;
                    break;
                case ResistJamGame.UnitHeading.NE:
                    heading = ResistJamGame.UnitHeading.E;
                    break;
                case ResistJamGame.UnitHeading.E:
                    heading = ResistJamGame.UnitHeading.SE;
                    break;
                case ResistJamGame.UnitHeading.SE:
                    heading = ResistJamGame.UnitHeading.S;
                    break;
                case ResistJamGame.UnitHeading.S:
                    heading = ResistJamGame.UnitHeading.SW;
                    break;
                case ResistJamGame.UnitHeading.SW:
                    heading = ResistJamGame.UnitHeading.W;
                    break;
                case ResistJamGame.UnitHeading.W:
                    heading = ResistJamGame.UnitHeading.NW;
                    break;
                case ResistJamGame.UnitHeading.NW:
                    heading = ResistJamGame.UnitHeading.N;
                    break;
            }
        }

        /// <summary>
        /// accelerate this unit forwards
        /// </summary>
        private void AccelerateForward()
        {
            // Called at most once per poll, so this is acceleration per poll, not per second. The
            // cap is applied after adding: 40 plus 32 gives 72, which is clamped to 64.
            currVelocityPerSec += forwardAcceleration;
            if (currVelocityPerSec > maxForwardVelocity)
            {
                currVelocityPerSec = maxForwardVelocity;
            }
        }

        /// <summary>
        /// accelerate this unit backwards
        /// </summary>
        private void AccelerateBackwards()
        {
            // From -48 the next poll gives -72, clamped to -64. From a positive value the same
            // subtraction first brakes the swimmer by 24 per poll before it reverses.
            currVelocityPerSec -= backAcceleration;
            if (currVelocityPerSec < maxBackwardVelocity)
            {
                currVelocityPerSec = maxBackwardVelocity;
            }
        }

        /// <summary>
        /// decay the forwards / backwards velocity
        /// </summary>
        private void DecayVelocity()
        {
            // Moves the velocity 8 toward zero and clamps so it never crosses zero. For example, 5
            // becomes -3 and is then set to 0, and -20 becomes -12. Exactly zero matches neither
            // branch and stays zero.
            if (currVelocityPerSec > 0)
            {
                currVelocityPerSec -= velocityDecay;
                if (currVelocityPerSec < 0)
                {
                    currVelocityPerSec = 0;
                }
            }
            else if (currVelocityPerSec < 0)
            {
                currVelocityPerSec += velocityDecay;
                if (currVelocityPerSec > 0)
                {
                    currVelocityPerSec = 0;
                }
            }
        }

        /// <summary>
        /// moves this unit in its heading by its velocity
        /// </summary>
        private void Move(GameTime gameTime)
        {
            // Starts at zero. Each of the eight heading cases replaces it with one of the game's
            // direction vectors, which are taken as given here rather than computed.
            Vector2 normVec = Vector2.Zero;

            switch (heading)
            {
                case ResistJamGame.UnitHeading.N:
                    normVec = game.VectorNorth;
                    break;
                case ResistJamGame.UnitHeading.NE:
                    normVec = game.VectorNorthEast;
                    break;
                case ResistJamGame.UnitHeading.E:
                    normVec = game.VectorEast;
                    break;
                case ResistJamGame.UnitHeading.SE:
                    normVec = game.VectorSouthEast;
                    break;
                case ResistJamGame.UnitHeading.S:
                    normVec = game.VectorSouth;
                    break;
                case ResistJamGame.UnitHeading.SW:
                    normVec = game.VectorSouthWest;
                    break;
                case ResistJamGame.UnitHeading.W:
                    normVec = game.VectorWest;
                    break;
                case ResistJamGame.UnitHeading.NW:
                    normVec = game.VectorNorthWest;
                    break;
            }

            // Normalizing makes the step length depend only on speed and time, whatever the length
            // of the game's direction vectors. A diagonal vector such as (1, 1) becomes about
            // (0.707, 0.707), so diagonal travel is no faster than straight travel.
            normVec.Normalize();
            // Pixels for this update: unit direction times signed speed times elapsed seconds. A
            // negative speed points the step opposite the heading. Example: 64 px/s over 0.016 s
            // gives a step about 1.02 pixels long.
            Vector2 velocityVector = normVec * currVelocityPerSec * (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The step is not applied directly. HandleCollisionChecks may zero either axis, limits
            // vertical travel around the map centre and clamps the result, and its return value
            // becomes the new position.
            MapPosition = HandleCollisionChecks(MapPosition, velocityVector);


        }
        
        /// <summary>
        /// sets the animation that we need to display for the current heading
        /// </summary>
        private void SetAnimationForHeading()
        {
            // Picks one of the 24 arrays from heading and state. Any state other than
            // ForwardMoving and BackwardMoving, including Idle, selects the idle set.
            // animationFrame is not reset here, so a change of set continues at the same frame
            // index.
            switch (heading)
            {
                case ResistJamGame.UnitHeading.N:
                    // Each heading case applies the same three-way choice: forward frames,
                    // backward frames, otherwise idle frames. This pattern repeats for all eight
                    // headings below.
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_N_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_N_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_N_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.NE:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_NE_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_NE_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_NE_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.E:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_E_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_E_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_E_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.SE:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_SE_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_SE_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_SE_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.S:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_S_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_S_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_S_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.SW:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_SW_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_SW_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_SW_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.W:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_W_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_W_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_W_Sprites;
                    }
                    break;
                case ResistJamGame.UnitHeading.NW:
                    if (state == ResistJamGame.UnitState.ForwardMoving)
                    {
                        activeSpriteAnimation = swim_Forward_NW_Sprites;
                    }
                    else if (state == ResistJamGame.UnitState.BackwardMoving)
                    {
                        activeSpriteAnimation = swim_Backwards_NW_Sprites;
                    }
                    else
                    {
                        activeSpriteAnimation = idle_NW_Sprites;
                    }
                    break;
            }
        }
    
        /// <summary>
        /// handles player activated shooting
        /// </summary>
        private void HandleShooting()
        {
            // Called every 31 updates from Update, so a held fire button throws at most one shot
            // of each kind per poll. The two checks are independent, so both kinds can be thrown
            // on the same poll.
            GamePadState gamePadState = game.GetGamePadState();
            KeyboardState keyboardState = Keyboard.GetState();

            if (game.AllowUserInput)
            {
                if (gamePadState.Buttons.A == ButtonState.Pressed
                || keyboardState.IsKeyDown(Keys.Down))
                {
                    // A throw is allowed whenever the percentage is above zero, and the full
                    // per-throw amount is then subtracted, so the value can end at or below zero
                    // after the last throw.
                    if (game.CigarettePackPercent > 0)
                    {
                        game.MissileShoot3.Play();
                        game.CigarettePackPercent -= game.CigarettePackPercentDecrementPerThrow;
                        // Each shot is a new component that copies the heading and position at
                        // launch, so later turns or movement of the swimmer do not steer it.
                        // HandleShots decrements LifetimeFrames once per update, so 90 means 90
                        // updates of this component.
                        CigarettePackShot tmp = new CigarettePackShot(game);
                        tmp.Heading = heading;
                        tmp.LifetimeFrames = 90;
                        tmp.MapPosition = MapPosition;
                        tmp.VelocityPerSec = 192;
                        // Startup runs before the shot is added anywhere. The shot is then tracked
                        // in cigarettePackShots for ageing and hit tests, and registered in
                        // game.Components so the framework runs it.
                        tmp.Startup();
                        cigarettePackShots.Add(tmp);
                        game.Components.Add(tmp);
                    }
                }
            }
            if (game.AllowUserInput)
            {
                if (gamePadState.Buttons.Y == ButtonState.Pressed
                    || keyboardState.IsKeyDown(Keys.Up))
                {
                    // Same sequence for the second kind, with its own percentage, sound, a longer
                    // lifetime of 120 updates and a higher speed of 256.
                    if (game.CashStackPercent > 0)
                    {
                        game.MissileShoot2.Play();
                        game.CashStackPercent -= game.CashStackPercentDecrementPerThrow;
                        CashStackShot tmp = new CashStackShot(game);
                        tmp.Heading = heading;
                        tmp.LifetimeFrames = 120;
                        tmp.MapPosition = MapPosition;
                        tmp.VelocityPerSec = 256;
                        tmp.Startup();
                        cashStackShots.Add(tmp);
                        game.Components.Add(tmp);
                    }
                }
            }
        }

        /// <summary>
        /// handle missile lifetimes
        /// </summary>
        private void HandleShots(GameTime gameTime)
        {
            // Walks the list from the end so RemoveAt never shifts an element not yet visited. A
            // shot expires on the update its counter reaches 0 or less, so one created with 90 is
            // removed on the 90th call after launch.
            if (cigarettePackShots.Count > 0)
            {
                for (int i = cigarettePackShots.Count - 1; i >= 0; i--)
                {
                    cigarettePackShots[i].LifetimeFrames--;

                    if (cigarettePackShots[i].LifetimeFrames <= 0)
                    {
                        // On expiry the explosion sound plays and a smoke puff appears at the
                        // shot's last position; only then does the shot leave game.Components and
                        // its list.
                        game.Explode3.Play();
                        game.SmokePuffManager.AddSmokePuff(cigarettePackShots[i].MapPosition);
                        game.Components.Remove(cigarettePackShots[i]);
                        cigarettePackShots[i].Shutdown();
                        cigarettePackShots[i] = null;
                        cigarettePackShots.RemoveAt(i);
                    }
                    else
                    {
                        // Only shots that did not expire this update are hit tested. The second
                        // argument is true for this kind and false for the cash stack kind below.
                        if (game.UnitsManager.CheckPlayerShotHits(cigarettePackShots[i].MapPosition, true))
                        {
                            game.Hit2.Play();
                            // A hit does not remove the shot at once. LifetimeFrames is set to 0,
                            // so the next update's decrement gives -1, and the shot explodes,
                            // leaves a puff and is removed one update later at its position then.
                            cigarettePackShots[i].LifetimeFrames = 0;
                        }
                    }
                }
            }

            // Same ageing for cash stack shots, with their own explosion and hit sounds, and false
            // as the second argument to the hit test.
            if (cashStackShots.Count > 0)
            {
                for (int i = cashStackShots.Count - 1; i >= 0; i--)
                {
                    cashStackShots[i].LifetimeFrames--;

                    if (cashStackShots[i].LifetimeFrames <= 0)
                    {
                        game.Explode4.Play();
                        game.SmokePuffManager.AddSmokePuff(cashStackShots[i].MapPosition);
                        game.Components.Remove(cashStackShots[i]);
                        cashStackShots[i].Shutdown();
                        cashStackShots[i] = null;
                        cashStackShots.RemoveAt(i);
                    }
                    else
                    {
                        if (game.UnitsManager.CheckPlayerShotHits(cashStackShots[i].MapPosition, false))
                        {
                            game.Hit5.Play();
                            cashStackShots[i].LifetimeFrames = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// handle collision checks
        /// </summary>
        private Vector2 HandleCollisionChecks(Vector2 currMapPosition, Vector2 velocityVector)
        {
            // Starts at zero but is always overwritten before the return.
            Vector2 newMapPosition = Vector2.Zero;

            // One flag per probe around the swimmer. Index 0 is straight up (negative Y), then the
            // probes go clockwise in 45 degree steps through right (2), down (4) and left (6). The
            // diagonal offsets (±17, ±17) lie about 24.04 pixels out, so all eight probes sit
            // close to a 24-pixel circle.
            bool[] collisionPossiblePoints = new bool[8];

            // Every entry is overwritten in the loop before it is read.
            int[] collisionCheckTiles = { -1, -1, -1, -1, -1, -1, -1, -1 };

            for (int i = 0; i <= 7; i++)
            {
                // Probes are placed around this.MapPosition, not the currMapPosition argument.
                // Move passes MapPosition, so both are the same point. The probes test where the
                // swimmer is now, not where the step would take it.
                Vector2 collisionCheckMapPosition = this.MapPosition + this.collisionCheckOffsets[i];

                // Coordinates are truncated to int before the lookup, so 100.9 becomes 100. Only
                // the foreground layer is consulted.
                collisionCheckTiles[i] = game.TileMap.FgLayer.GetTileNrFromPixels((int)collisionCheckMapPosition.X, (int)collisionCheckMapPosition.Y);

                bool possibleCollision = true;
                // A probe counts as free when it lands on an empty cell (-1) or on the Finish tile,
                // which HandleSpecialTilesCheck treats as the level finish. Any other tile number
                // blocks, so the finish tile never stops the swimmer.
                if (collisionCheckTiles[i] == -1 || collisionCheckTiles[i] == (int)TileIndices.Finish)
                {
                    possibleCollision = false;
                }
                collisionPossiblePoints[i] = possibleCollision;
            }

            // Only the probes on the side the heading faces are considered, and each blocks only
            // the axis it faces. The sign of the velocity plays no part in the choice.
            switch (this.heading)
            {
                case ResistJamGame.UnitHeading.N:
                    {
                        // Facing N, a blocked top, top-right or top-left probe cancels the
                        // vertical part of the step.
                        if (collisionPossiblePoints[0] || collisionPossiblePoints[1] || collisionPossiblePoints[7])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.NE:
                    {
                        // Diagonal headings test each axis separately so the swimmer can slide.
                        // Facing NE with only probe 2 (right) blocked, X is zeroed but Y keeps
                        // moving, so it glides north along the wall. Probe 1, the corner, blocks
                        // both axes.
                        if (collisionPossiblePoints[1] || collisionPossiblePoints[2])
                        {
                            velocityVector.X = 0;
                        }
                        if (collisionPossiblePoints[0] || collisionPossiblePoints[1])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.E:
                    {
                        // Facing E, the right-hand probes 1, 2 and 3 cancel horizontal motion.
                        if (collisionPossiblePoints[1] || collisionPossiblePoints[2] || collisionPossiblePoints[3])
                        {
                            velocityVector.X = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.SE:
                    {
                        // Facing SE, probe 2 or 3 cancels X and probe 3 or 4 cancels Y, so the
                        // shared corner probe 3 stops both axes.
                        if (collisionPossiblePoints[2] || collisionPossiblePoints[3])
                        {
                            velocityVector.X = 0;
                        }
                        if (collisionPossiblePoints[3] || collisionPossiblePoints[4])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.S:
                    {
                        // Facing S, the lower probes 3, 4 and 5 cancel vertical motion.
                        if (collisionPossiblePoints[3] || collisionPossiblePoints[4] || collisionPossiblePoints[5])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.SW:
                    {
                        // Facing SW, probe 5 or 6 cancels X and probe 4 or 5 cancels Y, so the
                        // corner probe 5 stops both axes.
                        if (collisionPossiblePoints[5] || collisionPossiblePoints[6])
                        {
                            velocityVector.X = 0;
                        }
                        if (collisionPossiblePoints[4] || collisionPossiblePoints[5])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.W:
                    {
                        // Facing W, the left-hand probes 5, 6 and 7 cancel horizontal motion.
                        if (collisionPossiblePoints[5] || collisionPossiblePoints[6] || collisionPossiblePoints[7])
                        {
                            velocityVector.X = 0;
                        }
                    }
                    break;
                case ResistJamGame.UnitHeading.NW:
                    {
                        // Facing NW, probe 6 or 7 cancels X and probe 0 or 7 cancels Y, so the
                        // corner probe 7 stops both axes.
                        if (collisionPossiblePoints[6] || collisionPossiblePoints[7])
                        {
                            velocityVector.X = 0;
                        }
                        if (collisionPossiblePoints[0] || collisionPossiblePoints[7])
                        {
                            velocityVector.Y = 0;
                        }
                    }
                    break;
            }
            
            /// check for boundaries
            float currTruePositionInScreen = currMapPosition.Y - game.MapCenterPixels.Y;

            // Keeps the swimmer within 296 pixels of the map centre vertically: past -296 it may
            // not move further up, and past +296 not further down. Motion back toward the centre
            // stays allowed. The test uses the position before the step, so the limit can be
            // exceeded by one step.
            if (currTruePositionInScreen < -296 && velocityVector.Y < 0)
            {
                velocityVector.Y = 0;
            }
            else if (currTruePositionInScreen > 296 && velocityVector.Y > 0)
            {
                velocityVector.Y = 0;
            }

            // Applied after all zeroing; each axis is then clamped on its own.
            newMapPosition = currMapPosition + velocityVector;

            // X is clamped to 18 through 463 (512 - 49). A step that would land at 470 is pulled
            // back to 463.
            if (newMapPosition.X < 18)
            {
                newMapPosition.X = 18;
            }
            else if (newMapPosition.X > (512 - 49))
            {
                newMapPosition.X = 512 - 49;
            }

            // Y is clamped to 18 through 4781 (4800 - 19). This clamp is applied after the centre
            // check, so it decides when both apply.
            if (newMapPosition.Y < 18)
            {
                newMapPosition.Y = 18;
            }
            else if (newMapPosition.Y > (4800 - 19))
            {
                newMapPosition.Y = 4800 - 19;
            }

            return newMapPosition;
        }
    
        /// <summary>
        /// Runs only while AllowUserInput is true and switches it off itself, so it triggers once.
        /// Health at or below zero starts the dying countdown that Update then runs.
        /// </summary>
        private void HandlePlayerHealthCheck()
        {
            if (game.PlayerHealthPercent <= 0)
            {
                game.AllowUserInput = false;
                isPlayerDying = true;
                // Counted in updates, so the three seconds hold at 60 updates per second. Update
                // adds one more update before it raises the game-over request.
                playerDyingCounter = 3 * 60; // 3 seconds

            }
        }

        /// <summary>
        /// Tests only the tile under the swimmer's centre, not the eight probes, so the finish
        /// counts once the centre is on it. HandleCollisionChecks treats that tile as open, so the
        /// swimmer can swim onto it.
        /// </summary>
        private void HandleSpecialTilesCheck()
        {
            int currTileNr = game.TileMap.FgLayer.GetTileNrFromPixels((int)MapPosition.X, (int)MapPosition.Y);

            // The sound and StartLevelEndHandling run only while IsLevelEnding is false. Staying
            // on the tile therefore does not repeat them once the UI reports the level as ending.
            if (currTileNr == (int)TileIndices.Finish && !game.IngameUI.IsLevelEnding)
            {
                game.StageClear3.Play();
                game.IngameUI.StartLevelEndHandling();
            }
        }
        #endregion
    }
}
