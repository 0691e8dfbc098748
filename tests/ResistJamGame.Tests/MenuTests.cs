/*
 * Checks the title and settings menus through GameRun. Holding Left or Right for 16 frames moves
 * the cursor one step, and one frame of Down confirms the entry under it. Right leaves the
 * settings screen once released. The quit entry is checked by letting the game's own run loop end
 * by itself.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace IxteRen.Tests
{
    public class MenuTests
    {
        [Fact]
        public void TitleCursorWrapsAndDownConfirmsStartSettingsOrQuit()
        {
            using (var run = new GameRun())
            {
                // One step right from start reaches settings, and Down opens them.
                run.Frames(16, Keys.Right);
                run.Frames(1, Keys.Down);
                Assert.Equal(ResistJamGame.GameMode.Settings, run.Mode);
                run.Press(Keys.Right);
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
                // The cursor is read once every 16 frames: start -> quit -> start, wrapping.
                run.Frames(16, Keys.Left);
                run.Frames(16, Keys.Right);
                run.Frames(1, Keys.Down);
                Assert.Equal(ResistJamGame.GameMode.ShowInfo, run.Mode);
            }

            using (var run = new GameRun())
            {
                // One step left from start wraps to quit. Down then ends the run loop before the
                // 5-second watchdog fires.
                run.Frames(16, Keys.Left);
                Assert.True(run.RunsToExit(Keys.Down));
            }
        }

        [Fact]
        public void SettingsToggleTheRowUnderTheCursorAndRightReturnsOnRelease()
        {
            using (var run = new GameRun())
            {
                run.Frames(16, Keys.Right);
                run.Frames(1, Keys.Down);

                // The cursor starts on the music row: Left mutes music (0.5 to 0) while effects
                // stay at 1.
                run.Frames(16, Keys.Left);
                Assert.Equal(0f, MediaPlayer.Volume);
                Assert.Equal(1f, SoundEffect.MasterVolume);
                // Down moves to the effects row, and Left there mutes effects.
                run.Frames(16, Keys.Down);
                run.Frames(16, Keys.Left);
                Assert.Equal(0f, SoundEffect.MasterVolume);
                run.Frames(16, Keys.Up);
                run.Frames(16, Keys.Left);
                // Back on the music row, Left brings music back to 0.5 without touching effects.
                Assert.Equal(0.5f, MediaPlayer.Volume);
                Assert.Equal(0f, SoundEffect.MasterVolume);

                // Holding Right for 5 frames stays on settings; the title comes only after
                // release.
                run.Frames(5, Keys.Right);
                Assert.Equal(ResistJamGame.GameMode.Settings, run.Mode);
                run.Frames(1);
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
            }
        }
    }
}
