/*
 * Runs the in-game heads-up display: two resource bars with icons, a health bar, the level number,
 * a blinking pause label, and timed level-start and level-end banners. The constructor builds ten
 * ScreenSprites and disables user input for a 240-update get-ready countdown. Startup registers
 * all ten sprites with game.Components, and Shutdown removes them. Each unpaused Update lays the
 * sprites out as offsets from (240, 320), resizes the three bars from the game's percent values,
 * and advances whichever countdown is active. The level-end countdown starts only through
 * StartLevelEndHandling and ends by setting game.IngameNextLevelRequested.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace IxteRen
{
    public class IngameUserInterface : GameComponent
    {
        private ResistJamGame game;

        private ScreenSprite cigarettePackSprite;
        private ScreenSprite cashStackSprite;
        private ScreenSprite cigarettePackBarSprite;
        private ScreenSprite cashStackBarSprite;

        private ScreenSprite levelTextSprite;
        private ScreenSprite levelNrSprite;

        private ScreenSprite pausedSprite;
        /// <summary>
        /// Counts paused updates for the blink cycle. It is reset to 0 whenever the game is
        /// unpaused, so each pause starts with the label shown.
        /// </summary>
        private int pausedBlinkCounter;

        private ScreenSprite playerHealthSprite;

        /// <summary>
        /// True from construction until the get-ready countdown ends. The constructor disables user
        /// input, and here only the end of that countdown enables it again.
        /// </summary>
        public bool IsLevelStarting;
        /// <summary>
        /// Unpaused updates left in the get-ready phase. Pausing freezes it, because Update returns
        /// before reaching the countdown.
        /// </summary>
        private int getReadyCounter;
        private ScreenSprite getReadySprite;
        private int getReadyBlinkCounter;

        public bool IsLevelEnding;
        /// <summary>
        /// Unpaused updates left before the next level is requested. It is public, so writing it
        /// changes the remaining delay.
        /// </summary>
        public int wellDoneCounter;
        private ScreenSprite wellDoneSprite;

        /// <summary>
        /// game.CurrentLevel is read once here to pick the level-number image, so it must already
        /// hold the level being started when this UI is created.
        /// </summary>
        public IngameUserInterface(ResistJamGame newGame) : base(newGame)
        {
            game = newGame;

            BuildUiSprites();

            IsLevelStarting = true;
            game.AllowUserInput = false;
            getReadyCounter = 240;
        }

        /// <summary>
        /// Creates every HUD sprite with its sprite-sheet cell and size. Most start at (0, 0) and
        /// get their real position in the first unpaused Update; the pause and banner sprites keep
        /// the fixed positions set here.
        /// </summary>
        private void BuildUiSprites()
        {
            cigarettePackSprite = new ScreenSprite(game);
            cigarettePackSprite.ScreenPosition = new Vector2(0f, 0f);
            cigarettePackSprite.Dimensions = new int[] { 22, 32 };
            cigarettePackSprite.SourceRect = new Rectangle(224, 0, 22, 32);
            cigarettePackSprite.TintColor = Color.White;
            cigarettePackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            cigarettePackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            cashStackSprite = new ScreenSprite(game);
            cashStackSprite.ScreenPosition = new Vector2(0f, 0f);
            cashStackSprite.Dimensions = new int[] { 34, 32 };
            cashStackSprite.SourceRect = new Rectangle(248, 0, 34, 32);
            cashStackSprite.TintColor = Color.White;
            cashStackSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            cashStackSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            cigarettePackBarSprite = new ScreenSprite(game);
            cigarettePackBarSprite.ScreenPosition = new Vector2(0f, 0f);
            cigarettePackBarSprite.Dimensions = new int[] { 48, 16 };
            cigarettePackBarSprite.SourceRect = new Rectangle(283, 0, 48, 16);
            cigarettePackBarSprite.TintColor = Color.White;
            cigarettePackBarSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            cigarettePackBarSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            cashStackBarSprite = new ScreenSprite(game);
            cashStackBarSprite.ScreenPosition = new Vector2(0f, 0f);
            cashStackBarSprite.Dimensions = new int[] { 48, 16 };
            cashStackBarSprite.SourceRect = new Rectangle(283, 16, 48, 16);
            cashStackBarSprite.TintColor = Color.White;
            cashStackBarSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            cashStackBarSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            pausedSprite = new ScreenSprite(game);
            pausedSprite.ScreenPosition = new Vector2(184f, 296f);
            pausedSprite.Dimensions = new int[] { 112, 80 };
            pausedSprite.SourceRect = new Rectangle(912, 304, 112, 80);
            pausedSprite.TintColor = Color.White;
            pausedSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            pausedSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            playerHealthSprite = new ScreenSprite(game);
            playerHealthSprite.ScreenPosition = new Vector2(0f, 0f);
            playerHealthSprite.Dimensions = new int[] { 61, 16 };
            playerHealthSprite.SourceRect = new Rectangle(624, 368, 61, 16);
            playerHealthSprite.TintColor = Color.White;
            playerHealthSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            playerHealthSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            levelTextSprite = new ScreenSprite(game);
            levelTextSprite.ScreenPosition = new Vector2(0f, 0f);
            levelTextSprite.Dimensions = new int[] { 37, 16 };
            levelTextSprite.SourceRect = new Rectangle(584, 368, 37, 16);
            levelTextSprite.TintColor = Color.White;
            levelTextSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            levelTextSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            levelNrSprite = new ScreenSprite(game);
            levelNrSprite.ScreenPosition = new Vector2(0f, 0f);
            // Level 1 uses a 13-pixel-wide cell at x 96 and level 2 a 14-pixel cell at x 110. Any
            // other value, including 0 or anything above 3, uses the cell at x 124.
            if(game.CurrentLevel == 1)
            {
                levelNrSprite.Dimensions = new int[] { 13, 16 };
                levelNrSprite.SourceRect = new Rectangle(96, 0, 13, 16);
            }
            else if (game.CurrentLevel == 2)
            {
                levelNrSprite.Dimensions = new int[] { 14, 16 };
                levelNrSprite.SourceRect = new Rectangle(110, 0, 14, 16);
            }
            else
            {
                levelNrSprite.Dimensions = new int[] { 14, 16 };
                levelNrSprite.SourceRect = new Rectangle(124, 0, 14, 16);
            }
            levelNrSprite.TintColor = Color.White;
            levelNrSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            levelNrSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;

            getReadySprite = new ScreenSprite(game);
            getReadySprite.ScreenPosition = new Vector2(160f, 296f);
            getReadySprite.Dimensions = new int[] { 160, 32 };
            getReadySprite.SourceRect = new Rectangle(864, 384, 160, 32);
            getReadySprite.TintColor = Color.White;
            getReadySprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            getReadySprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;
            // Shown from the start, because the get-ready phase begins at construction.
            getReadySprite.Visible = true;

            wellDoneSprite = new ScreenSprite(game);
            wellDoneSprite.ScreenPosition = new Vector2(160f, 296f);
            wellDoneSprite.Dimensions = new int[] { 160, 32 };
            wellDoneSprite.SourceRect = new Rectangle(864, 416, 160, 32);
            wellDoneSprite.TintColor = Color.White;
            wellDoneSprite.UpdateOrder = (int)ResistJamGame.UpdateOrderEnum.Tertiary;
            wellDoneSprite.DrawOrder = (int)ResistJamGame.DrawOrderEnum.UI;
            // Hidden until StartLevelEndHandling shows it.
            wellDoneSprite.Visible = false;
        }

        public override void Update(GameTime gameTime)
        {
            // While paused, only the pause label changes and the method returns, so bar sizes,
            // positions and both countdowns stay frozen.
            if (game.GamePaused == true)
            {
                // The counter cycles through 0 to 60, 61 updates in all. The label shows for
                // values below 45, so it is visible for 45 updates and hidden for 16.
                if(pausedBlinkCounter >= 60)
                {
                    pausedBlinkCounter = 0;
                }
                else
                {
                    pausedBlinkCounter++;
                }

                if(pausedBlinkCounter < 45)
                {
                    pausedSprite.Visible = true;
                }
                else
                {
                    pausedSprite.Visible = false;
                }

                return;
            }
            else
            {
                pausedSprite.Visible = false;
                pausedBlinkCounter = 0;
            }

            // Every HUD position is an offset from (240, 320); for example, the cigarette pack
            // icon lands at (150, 20) and its bar at (178, 28).
            var halfScreenWidth = 240;
            var halfScreenHeight = 320;
            cigarettePackSprite.ScreenPosition = new Vector2(halfScreenWidth - 90, halfScreenHeight - 300);
            cigarettePackBarSprite.ScreenPosition = new Vector2(halfScreenWidth - 62, halfScreenHeight - 292);

            // The bar width is 48 pixels scaled by percent and truncated by the int cast: 50 gives
            // 24, while 33 gives 15.84 and so 15. Below 1 pixel, which is under about 2.1 percent,
            // the bar is hidden but kept 1 pixel wide so its size and source rectangle never reach
            // zero width.
            var newCigarettePackBarWidth = 48f * game.CigarettePackPercent / 100;
            if(newCigarettePackBarWidth < 1)
            {
                newCigarettePackBarWidth = 1;
                cigarettePackBarSprite.Visible = false;
            }
            else
            {
                cigarettePackBarSprite.Visible = true;
            }
            cigarettePackBarSprite.Dimensions = new int[] { (int)newCigarettePackBarWidth, 16 };
            // The source rectangle narrows by the same width as Dimensions, so only the left part
            // of the bar image is shown rather than the whole image squeezed.
            cigarettePackBarSprite.SourceRect = new Rectangle(284, 0, (int)newCigarettePackBarWidth, 16);

            cashStackSprite.ScreenPosition = new Vector2(halfScreenWidth + 24, halfScreenHeight - 300);
            cashStackBarSprite.ScreenPosition = new Vector2(halfScreenWidth + 62, halfScreenHeight - 292);

            // The cash bar follows the same 48-pixel rule, read from the row at y 16.
            var newCashStackBarWidth = 48f * game.CashStackPercent / 100;
            if(newCashStackBarWidth < 1)
            {
                newCashStackBarWidth = 1;
                cashStackBarSprite.Visible = false;
            }
            else
            {
                cashStackBarSprite.Visible = true;
            }
            cashStackBarSprite.Dimensions = new int[] { (int)newCashStackBarWidth, 16 };
            cashStackBarSprite.SourceRect = new Rectangle(284, 16, (int)newCashStackBarWidth, 16);

            playerHealthSprite.ScreenPosition = new Vector2(halfScreenWidth - 30, halfScreenHeight + 276);
            // Health uses a 61-pixel-wide image: 50 percent gives 30.5, truncated to 30.
            var newPlayerHealthBarWidth = 61f * game.PlayerHealthPercent / 100;
            if (newPlayerHealthBarWidth < 1)
            {
                newPlayerHealthBarWidth = 1;
                playerHealthSprite.Visible = false;
            }
            else
            {
                playerHealthSprite.Visible = true;
            }
            playerHealthSprite.Dimensions = new int[] { (int)newPlayerHealthBarWidth, 16 };
            playerHealthSprite.SourceRect = new Rectangle(624, 368, (int)newPlayerHealthBarWidth, 16);

            levelTextSprite.ScreenPosition = new Vector2(halfScreenWidth - 120, halfScreenHeight + 276);
            levelNrSprite.ScreenPosition = new Vector2(halfScreenWidth - 80, halfScreenHeight + 275);

            // Get-ready phase: 240 unpaused updates count down while the banner blinks on the same
            // 45-of-61 pattern as the pause label. One more update then ends the phase.
            if(IsLevelStarting == true)
            {
                if(getReadyCounter > 0)
                {
                    getReadyCounter--;
                    if(getReadyBlinkCounter >= 60)
                    {
                        getReadyBlinkCounter = 0;
                    }
                    else
                    {
                        getReadyBlinkCounter++;
                    }

                    if(getReadyBlinkCounter < 45)
                    {
                        getReadySprite.Visible = true;
                    }
                    else
                    {
                        getReadySprite.Visible = false;
                    }

                }
                else if(getReadyCounter == 0)
                {
                    // Reached on the 241st unpaused update. Returning here skips the level-end
                    // check for this update.
                    IsLevelStarting = false;
                    game.AllowUserInput = true;
                    getReadySprite.Visible = false;
                    return;
                }
            }

            // After StartLevelEndHandling, 180 unpaused updates count down, and the next one hides
            // the banner and requests the next level. Clearing IsLevelEnding stops the request
            // from being set again on later updates.
            if(IsLevelEnding == true)
            {
                if (wellDoneCounter == 0)
                {
                    wellDoneSprite.Visible = false;
                    IsLevelEnding = false;
                    game.IngameNextLevelRequested = true;
                }
                else
                {
                    wellDoneCounter--;
                }
            }
        }

        /// <summary>
        /// All ten sprites are registered even while hidden; Update only toggles their Visible
        /// flags and sizes.
        /// </summary>
        public void Startup()
        {
            game.Components.Add(cigarettePackSprite);
            game.Components.Add(cashStackSprite);
            game.Components.Add(cigarettePackBarSprite);
            game.Components.Add(cashStackBarSprite);
            game.Components.Add(pausedSprite);
            game.Components.Add(playerHealthSprite);
            game.Components.Add(levelTextSprite);
            game.Components.Add(levelNrSprite);
            game.Components.Add(getReadySprite);
            game.Components.Add(wellDoneSprite);
        }

        public void Shutdown()
        {
            game.Components.Remove(cigarettePackSprite);
            game.Components.Remove(cashStackSprite);
            game.Components.Remove(cigarettePackBarSprite);
            game.Components.Remove(cashStackBarSprite);
            game.Components.Remove(pausedSprite);
            game.Components.Remove(playerHealthSprite);
            game.Components.Remove(levelTextSprite);
            game.Components.Remove(levelNrSprite);
            game.Components.Remove(getReadySprite);
            game.Components.Remove(wellDoneSprite);
        }

        /// <summary>
        /// Starts the level-end phase. Input is blocked at once, the banner shows, and Update
        /// counts 180 unpaused updates before requesting the next level. Calling this again
        /// restarts the count at 180.
        /// </summary>
        public void StartLevelEndHandling()
        {
            game.AllowUserInput = false;
            wellDoneCounter = 180;
            wellDoneSprite.Visible = true;
            IsLevelEnding = true;
        }
    }

}
