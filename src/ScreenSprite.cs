using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen
{
    /// <summary>
    /// Sprite that is rendered directly to the screen.
    /// </summary>
    public class ScreenSprite : Microsoft.Xna.Framework.DrawableGameComponent
    {
        ResistJamGame game;

        private SpriteBatch spriteBatch;

        /// <summary>
        /// Position of sprite
        /// </summary>
        public Vector2 ScreenPosition;
        
        /// <summary>
        /// Dimensions of sprite on screen
        /// </summary>
        public int[] Dimensions = new int[2] {16,16};  // default to 16x16 sprites

        /// <summary>
        /// Source rectangle on sprite sheet
        /// </summary>
        public Rectangle SourceRect = new Rectangle(0, 0, 16, 16);

        /// <summary>
        /// Screen color to tint sprite
        /// </summary>
        public Color TintColor = Color.White;

        Rectangle TargetRect = new Rectangle(0,0,16,16);

        public ScreenSprite(ResistJamGame newGame)
            : base(newGame)
        {
            game = newGame;  // get reference to main game object
            spriteBatch = new SpriteBatch(game.GraphicsDevice);  // default sprite batch
        }

        public override void Initialize()
        {
        }

        public override void Update(GameTime gameTime)
        {
            // Update does nothing else, so pausing has no visible effect here; Draw still runs
            // while paused.
            if (game.GamePaused) { return; }  // don't update sprite if game is paused



        }

        public override void Draw(GameTime gameTime)
        {
            // Float position is truncated toward zero by the cast, so 10.9 draws at 10 and -0.5
            // draws at 0; fractional movement only shows once it crosses a whole pixel.
            TargetRect.X = (int)ScreenPosition.X;
            TargetRect.Y = (int)ScreenPosition.Y;
            // Dimensions sets the on-screen size independently of SourceRect, so a 16x16 source
            // with Dimensions {32,32} is scaled up 2x.
            TargetRect.Width = Dimensions[0];
            TargetRect.Height = Dimensions[1];

            // Render to render target so we can handle full screen toggling
            GraphicsDevice.SetRenderTarget(game.RenderTarget);

            // BackToFront sorting only orders draws inside this one Begin/End pair; sprites from
            // other components layer by the order they are drawn.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.PointClamp);  // doing full-screen scaling so need to use PointClamp for pixelated graphics
            spriteBatch.Draw(game.SpritesTexture, TargetRect, SourceRect, TintColor);
            spriteBatch.End();
        }
    }
}
