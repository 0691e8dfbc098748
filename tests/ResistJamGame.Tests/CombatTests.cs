/*
 * Drives level 1 through GameRun to check combat. Cigarette packs are thrown with Down and cash
 * stacks with Up at a turret. Enemy fire and wooden logs are checked against the swimmer's health,
 * and shots are checked to be cleared on the way back to the title. Each test builds and disposes
 * its own game, and sets MapPosition directly instead of swimming.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace IxteRen.Tests
{
    public class CombatTests
    {
        [Fact]
        public void CigarettePacksStunCashStacksDestroyAndThrowingStopsWithoutAmmo()
        {
            using (var run = new GameRun())
            {
                ResistJamGame game = run.Game;
                run.StartLevel();
                StaticTurret turret = run.All<StaticTurret>().First();
                // The swimmer starts facing south, so placing it 72 pixels (one and a half
                // 48-pixel cells) above the first turret puts the turret in the way of its throws.
                game.PlayerCharacter.MapPosition = turret.MapPosition - new Vector2(0, 72);

                // A throw is taken at most once every 31 frames.
                run.Frames(31, Keys.Down);
                // One 31-frame window gives one throw, which leaves the pack supply at 95.
                Assert.Equal(95, game.CigarettePackPercent);
                Assert.True(run.Until(() => turret.StunCounter > 0, 60));
                // A pack only stuns: the turret keeps full health.
                Assert.Equal(100, turret.Health);

                run.Frames(31, Keys.Up);
                // One cash stack brings that supply to 75 and is enough to take the turret's
                // health to 0.
                Assert.Equal(75, game.CashStackPercent);
                Assert.True(run.Until(() => turret.Health == 0, 60));

                // Four more 31-frame windows with Up held empty the cash supply to 0.
                run.Frames(31 * 4, Keys.Up);
                Assert.Equal(0, game.CashStackPercent);

                // One more frame lets the UI catch up with both supplies before its bars are read.
                run.Frames(1);
                // The supply bars are the screen sprites cut from x 284 of their texture. The bar
                // from source row 0 is 45 wide, and the one from row 16 is hidden with cash at 0.
                ScreenSprite[] bars = run.All<ScreenSprite>().Where(s => s.SourceRect.X == 284).ToArray();
                Assert.Equal(45, bars.Single(s => s.SourceRect.Y == 0).Dimensions[0]);
                Assert.False(bars.Single(s => s.SourceRect.Y == 16).Visible);
            }
        }

        [Fact]
        public void EnemyFireAndLogsCostHealthExceptDuringGetReady()
        {
            using (var run = new GameRun())
            {
                ResistJamGame game = run.Game;
                // EnterLevel, not StartLevel, so the get-ready phase is still running when the
                // first shot arrives.
                run.EnterLevel();
                StaticTurret turret = run.All<StaticTurret>().First();
                // Two cells (96 pixels) above the turret draws its fire within 5 frames.
                game.PlayerCharacter.MapPosition = turret.MapPosition - new Vector2(0, 96);
                Assert.True(run.Until(() => run.All<EnemyShot>().Any(), 5));
                // The shot bursts on the swimmer long before its lifetime ends, at no cost.
                Assert.True(run.Until(() => !run.All<EnemyShot>().Any(), 60));
                Assert.True(game.IngameUI.IsLevelStarting);
                Assert.Equal(100, game.PlayerHealthPercent);

                GunBoat boat = run.All<GunBoat>().First();
                // Placed 120 pixels above the first gun boat, the swimmer draws its fire: a shot
                // is expected within 48 pixels of the boat within 5 frames.
                game.PlayerCharacter.MapPosition = boat.MapPosition - new Vector2(0, 120);
                Assert.True(run.Until(() => run.All<EnemyShot>().Any(s => Vector2.Distance(s.MapPosition, boat.MapPosition) < 48), 5));

                game.PlayerCharacter.MapPosition = turret.MapPosition - new Vector2(0, 96);
                Assert.True(run.Until(() => !game.IngameUI.IsLevelStarting, 300));
                // Once get-ready is over, turret fire costs 15 points: 100 becomes 85.
                Assert.True(run.Until(() => game.PlayerHealthPercent < 100, 200));
                Assert.Equal(85, game.PlayerHealthPercent);

                WoodenLog log = run.All<WoodenLog>().First();
                game.PlayerCharacter.MapPosition = log.MapPosition;
                // One frame on top of a log destroys it and costs another 10 points, 85 to 75.
                run.Frames(1);
                Assert.Equal(0, log.Health);
                Assert.Equal(75, game.PlayerHealthPercent);
            }
        }

        [Fact]
        public void ShotsInFlightAreGoneOnceTheTitleShows()
        {
            using (var run = new GameRun())
            {
                run.StartLevel();
                // Holding both keys for 31 frames throws exactly one shot of each kind.
                run.Frames(31, Keys.Up, Keys.Down);
                Assert.Single(run.All<CashStackShot>());
                Assert.Single(run.All<CigarettePackShot>());

                // P pauses, and Escape while paused leads to the title. The two frames after that
                // let the mode change take effect.
                run.Press(Keys.P);
                run.Press(Keys.Escape);
                run.Frames(2);
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
                Assert.Empty(run.All<CashStackShot>());
                Assert.Empty(run.All<CigarettePackShot>());
                // Leaving the level removes every map sprite, not just the shots.
                Assert.Empty(run.All<MapSprite>());
            }
        }
    }
}
