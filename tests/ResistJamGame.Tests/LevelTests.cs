/*
 * Checks level flow through GameRun: loading level 1 from its CSV layers and the swimmer's
 * movement. It also covers the finish row across all three levels, game over at zero health, and
 * pause. Cell converts a column and row on the 48-pixel grid to that cell's centre, where units
 * are placed.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace IxteRen.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// For example, column 2 and row 16 give (2*48+24, 16*48+24) = (120, 792).
        /// </summary>
        private static Vector2 Cell(int column, int row) => new Vector2(column * 48 + 24, row * 48 + 24);

        [Fact]
        public void InfoScreenStartsLevelOneFromItsFilesOnRightReleased()
        {
            using (var run = new GameRun())
            {
                // One Down on the title confirms the default start entry and opens the info
                // screen. There, holding Right does nothing until it is released.
                run.Frames(1, Keys.Down);
                run.Frames(5, Keys.Right);
                Assert.Equal(ResistJamGame.GameMode.ShowInfo, run.Mode);
                run.Frames(1);
                Assert.Equal(ResistJamGame.GameMode.Ingame, run.Mode);
                Assert.Equal(1, run.Game.CurrentLevel);

                // Levels/pote_level1_*.csv
                TileMap map = run.Game.TileMap;
                // Foreground cells with no tile read as -1; row 97 holds the finish tile.
                Assert.Equal((int)TileIndices.RiverBlocker, map.FgLayer.GetTileNr(0, 50));
                Assert.Equal(-1, map.FgLayer.GetTileNr(4, 50));
                Assert.Equal((int)TileIndices.Finish, map.FgLayer.GetTileNr(4, 97));
                Assert.Equal((int)TileIndices.AnimBlank, map.BgLayer.GetTileNr(0, 0));
                // Assert.Equal compares these sequences in order, so units are also expected in
                // this order among the game components.
                Assert.Equal(new[] { Cell(2, 16), Cell(7, 58) }, run.All<StaticTurret>().Select(t => t.MapPosition));
                Assert.Equal(new[] { Cell(6, 30), Cell(3, 70) }, run.All<GunBoat>().Select(b => b.MapPosition));
                Assert.Equal(new[] { Cell(4, 38), Cell(6, 80) }, run.All<StaticGunBoat>().Select(b => b.MapPosition));
                Assert.Equal(3, run.All<WoodenLog>().Count());

                // The same layer saved with linefeeds alone reads the same tiles.
                int[] tiles = map.FgLayer.TileNrs;
                string linefeeds = Path.Combine(Path.GetTempPath(), "pote_level1_fg_lf.csv");
                File.WriteAllText(linefeeds, File.ReadAllText("Levels/pote_level1_fg.csv").Replace("\r\n", "\n"));
                // The layer is reloaded in place from the rewritten file, and its tile numbers
                // must match the copy taken before.
                map.FgLayer.LoadTileMapLayer(linefeeds);
                Assert.Equal(tiles, map.FgLayer.TileNrs);
            }
        }

        [Fact]
        public void SwimmerWaitsOutGetReadyThenTurnsSwimsAndIsStoppedByTheBank()
        {
            using (var run = new GameRun())
            {
                run.EnterLevel();
                PlayerCharacter swimmer = run.Game.PlayerCharacter;
                Vector2 start = swimmer.MapPosition;
                run.Frames(60, Keys.W);
                // Sixty frames of forward input during get-ready leave the swimmer where it
                // started.
                Assert.Equal(start, swimmer.MapPosition);
                Assert.True(run.Until(() => !run.Game.IngameUI.IsLevelStarting, 300));

                // Facing south: forward swims down, and the map follows once the swimmer is below
                // its centre.
                float centre = run.Game.MapCenterPixels.Y;
                // Forward for 240 frames moves it more than 150 pixels down without changing x.
                run.Frames(240, Keys.W);
                Assert.True(swimmer.MapPosition.Y > start.Y + 150);
                Assert.Equal(start.X, swimmer.MapPosition.X);
                Assert.True(run.Game.MapCenterPixels.Y > centre);
                float down = swimmer.MapPosition.Y;
                // S swims backwards, here more than 150 pixels back up over 300 frames.
                run.Frames(300, Keys.S);
                Assert.True(swimmer.MapPosition.Y < down - 150);

                // Two turns left face east; the right bank (column 9, from x 432) stops the swimmer.
                run.Frames(32, Keys.Left);
                float y = swimmer.MapPosition.Y;
                run.Frames(400, Keys.W);
                // Column 9 starts at x 432, yet the swimmer stops between x 400 and 410, short of
                // that edge. It keeps its row within 10 pixels.
                Assert.InRange(swimmer.MapPosition.X, 400f, 410f);
                Assert.InRange(swimmer.MapPosition.Y, y - 10, y + 10);
            }
        }

        [Fact]
        public void FinishRowEndsEachLevelAndTheThirdWinsTheGame()
        {
            using (var run = new GameRun())
            {
                ResistJamGame game = run.Game;
                run.StartLevel();
                // Health is lowered so that winning can be shown to restore it to 100.
                game.PlayerHealthPercent = 50;
                game.MapCenterPixels.Y = 4624;
                // x 240 is the left edge of column 5, and y 4600 lies in row 95 (4560 to 4607).
                // Holding W swims south into the finish row 97, which starts at y 4656.
                game.PlayerCharacter.MapPosition = new Vector2(240, 4600);
                Assert.True(run.Until(() => game.IngameUI.IsLevelEnding, 120, Keys.W));

                // Each following level must start within 200 frames of the previous one ending.
                // Dropping the swimmer on Cell(5, 97) ends levels 2 and 3 within one frame.
                for (int level = 2; level <= 3; level++)
                {
                    Assert.True(run.Until(() => game.CurrentLevel == level, 200));
                    Assert.Equal(ResistJamGame.GameMode.Ingame, run.Mode);
                    Assert.True(run.Until(() => !game.IngameUI.IsLevelStarting, 300));
                    game.PlayerCharacter.MapPosition = Cell(5, 97);
                    run.Frames(1);
                    Assert.True(game.IngameUI.IsLevelEnding);
                }

                Assert.True(run.Until(() => run.Mode == ResistJamGame.GameMode.GameWon, 200));
                run.Press(Keys.Right);
                // Leaving the won screen resets the level to 1 and health to 100.
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
                Assert.Equal(1, game.CurrentLevel);
                Assert.Equal(100, game.PlayerHealthPercent);
            }
        }

        [Fact]
        public void NoHealthLeftShowsGameOverAfterTheDyingCountdown()
        {
            using (var run = new GameRun())
            {
                run.StartLevel();
                run.Game.PlayerHealthPercent = 0;
                // After 170 frames at zero health the level is still shown with input locked. Game
                // over is expected within the next 30 frames.
                run.Frames(170);
                Assert.Equal(ResistJamGame.GameMode.Ingame, run.Mode);
                Assert.False(run.Game.AllowUserInput);
                Assert.True(run.Until(() => run.Mode == ResistJamGame.GameMode.GameOver, 30));
                run.Press(Keys.Right);
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
            }
        }

        [Fact]
        public void PauseStopsTheWorldAndEscapeWhilePausedReturnsToTitle()
        {
            using (var run = new GameRun())
            {
                run.StartLevel();
                WoodenLog log = run.All<WoodenLog>().First();
                // Escape is pressed before pausing. Only the Escape pressed while paused is
                // expected to lead to the title.
                run.Press(Keys.Escape);
                run.Press(Keys.P);
                Assert.True(run.Game.GamePaused);
                Vector2 at = log.MapPosition;
                run.Frames(30);
                // While paused the log does not move; after unpausing it does.
                Assert.Equal(at, log.MapPosition);
                run.Press(Keys.P);
                run.Frames(30);
                Assert.NotEqual(at, log.MapPosition);

                run.Press(Keys.P);
                run.Press(Keys.Escape);
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
                // Going back to the title clears the pause.
                Assert.False(run.Game.GamePaused);
            }
        }
    }
}
