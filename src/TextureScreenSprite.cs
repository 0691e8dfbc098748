/*
 * Draws one rectangular region of a texture, scaled into a target rectangle with a tint, onto the
 * game's shared render target as a self-drawing game component. Owners set the public SourceRect,
 * TargetRect and TintColor fields, which are read on every Draw. They add or remove the component
 * to show or hide it.
 */
namespace IxteRen {
    public class TextureScreenSprite : Microsoft.Xna.Framework.DrawableGameComponent {
        ResistJamGame game;
        Microsoft.Xna.Framework.Graphics.Texture2D sourceTexture;
        Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;

        public Microsoft.Xna.Framework.Rectangle SourceRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 16, 16);
        public Microsoft.Xna.Framework.Rectangle TargetRect = new Microsoft.Xna.Framework.Rectangle(0, 0, 16, 16);
        public Microsoft.Xna.Framework.Color TintColor = Microsoft.Xna.Framework.Color.White;

        public TextureScreenSprite(ResistJamGame newGame, Microsoft.Xna.Framework.Graphics.Texture2D newSourceTexture) : base(newGame) {
            this.game = newGame;
            this.sourceTexture = newSourceTexture;
            // Each instance owns its own SpriteBatch on the game's graphics device.
            this.spriteBatch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(this.game.GraphicsDevice);
        }

        public override void Initialize() {
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime) {
        }

        public override void Draw(Microsoft.Xna.Framework.GameTime gameTime) {
            // The render target is set on every Draw, so each sprite lands on the game's render
            // target whatever was bound before.
            base.GraphicsDevice.SetRenderTarget(this.game.RenderTarget);

            // Point sampling keeps texel edges sharp when SourceRect is scaled into a TargetRect
            // of another size; alpha blending lets transparent texels show what was drawn earlier.
            this.spriteBatch.Begin(
                Microsoft.Xna.Framework.Graphics.SpriteSortMode.BackToFront,
                Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend,
                Microsoft.Xna.Framework.Graphics.SamplerState.PointClamp
            );

            this.spriteBatch.Draw(this.sourceTexture,
                this.TargetRect, this.SourceRect, this.TintColor
            );

            this.spriteBatch.End();
        }
    }
}
