using System;
using System.IO;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// A fresh data folder and a fresh start of the game state, as a first run of the game.
    /// </summary>
    internal static class TestWorld
    {
        public static void FreshData()
        {
            Environment.SetEnvironmentVariable("XQ_DATA_DIR", Path.Combine(Path.GetTempPath(), "xq-tests-" + Guid.NewGuid().ToString("N")));
            // Affixes, merchant stock, names and potion picks roll this: seeded, every run rolls alike.
            XQGameContext.Rnd = new System.Random(7);
            Restart();
        }

        /// <summary>The program started again on the same data folder.</summary>
        public static void Restart()
        {
            FrameLoop.Reset();
            XQContext.ScenesStack.Clear();
            XQContext.IsInitialized = false;
            XQContext.Initialize();
        }
    }
}
