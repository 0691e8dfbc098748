/*
 * Shows the game-won picture as one background sprite built from the game's game-won texture.
 * Startup adds the sprite to the game's components and Shutdown takes it out. Update only checks
 * the pause flag and otherwise does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace IxteRen {
    public class GameWonUserInterface : GameComponent {

        private ResistJamGame game;
        private TextureScreenSprite bgSprite;

        public GameWonUserInterface(ResistJamGame newGame) : base(newGame) {
            
            this.game = newGame;


            this.BuildUiSprites();
        }

        private void BuildUiSprites() {
            this.bgSprite = new TextureScreenSprite(this.game, this.game.GameWonImageTexture);
            // Source and target rectangles match at 480 by 640, so the texture fills that area
            // without scaling.
            this.bgSprite.SourceRect = new Rectangle(0, 0, 480, 640);
            this.bgSprite.TargetRect = new Rectangle(0, 0, 480, 640);
            this.bgSprite.TintColor = Color.White;
        }

        public override void Update(GameTime gameTime)
        {
            if (this.game.GamePaused == true) { return; }

        }

        public void Startup() {
            this.game.Components.Add(this.bgSprite);
        }

        public void Shutdown() {
            this.game.Components.Remove(this.bgSprite);
        }

    }
}
