/*
 * Checks startup from settings.txt. Without the file, music is at 0.5 and effects at 1. A first
 * line other than "True" mutes music, and "True" on the second keeps effects on. Escape on the
 * title ends the run loop, and the settings are written back.
 */
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace IxteRen.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnTitleReadsSettingsAndWritesThemOnExit()
        {
            using (var run = new GameRun())
            {
                Assert.Equal(ResistJamGame.GameMode.Title, run.Mode);
                Assert.Equal(0.5f, MediaPlayer.Volume);
                Assert.Equal(1f, SoundEffect.MasterVolume);
            }

            using (var run = new GameRun("maybe\nTrue\n"))
            {
                Assert.Equal(0f, MediaPlayer.Volume);
                Assert.Equal(1f, SoundEffect.MasterVolume);
                Assert.True(run.RunsToExit(Keys.Escape));
            }
            // The unreadable first line is written back as "False", matching the muted music.
            Assert.Equal(new[] { "False", "True" }, File.ReadAllLines("settings.txt"));
        }
    }
}
