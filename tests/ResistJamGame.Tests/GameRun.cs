using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IxteRen.Tests
{
    /// <summary>
    /// Starts the real game one frame at a time, pressing keys through the list that
    /// Keyboard.GetState reads on DesktopGL. MonoGame keeps one game per process, so each test
    /// disposes its own.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        // The platform hands its key list to Keyboard when a game is made.
        private static List<Keys> keys => (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public readonly ResistJamGame Game;

        public GameRun(string settings = null)
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            if (settings == null)
                File.Delete("settings.txt");
            else
                File.WriteAllText("settings.txt", settings);
            Game = new ResistJamGame();
            // One update of 1/60 s per frame, however long the frame takes here.
            Game.MaxElapsedTime = Game.TargetElapsedTime;
            keys.Clear();
            Game.RunOneFrame();
        }

        public ResistJamGame.GameMode Mode => Game.CurrentGameMode;

        /// <summary>Runs n frames with the given keys held, then lets them go.</summary>
        public void Frames(int n, params Keys[] held)
        {
            keys.Clear();
            keys.AddRange(held);
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
            keys.Clear();
        }

        /// <summary>Presses a key for one frame and releases it on the next.</summary>
        public void Press(Keys key)
        {
            Frames(1, key);
            Frames(1);
        }

        /// <summary>Runs frames until the condition holds; false if it never does.</summary>
        public bool Until(Func<bool> condition, int maxFrames, params Keys[] held)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
                Frames(1, held);
            return condition();
        }

        /// <summary>From the title through the info screen into level 1, at its get-ready phase.</summary>
        public void EnterLevel()
        {
            Press(Keys.Down);
            Press(Keys.Right);
        }

        /// <summary>Enters level 1 and waits out its get-ready phase.</summary>
        public void StartLevel()
        {
            EnterLevel();
            Assert.True(Until(() => !Game.IngameUI.IsLevelStarting, 300));
        }

        public IEnumerable<T> All<T>() => Game.Components.OfType<T>();

        /// <summary>
        /// Hands the game to its own run loop with the given keys held; true if the game exits by
        /// itself there, false if a watchdog has to end it.
        /// </summary>
        public bool RunsToExit(params Keys[] held)
        {
            keys.Clear();
            keys.AddRange(held);
            bool forced = false;
            using (new Timer(_ => { forced = true; Game.Exit(); }, null, 5000, Timeout.Infinite))
                Game.Run();
            keys.Clear();
            return !forced;
        }

        public void Dispose()
        {
            keys.Clear();
            Game.Dispose();
            // A disposed game's GL context is only freed by the next run loop, which would then
            // crash on it: free it now, while no game is running.
            typeof(Microsoft.Xna.Framework.Graphics.GraphicsDevice)
                .GetMethod("DisposeContexts", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
