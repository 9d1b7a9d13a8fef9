/*
 * Resets shared engine state for each test instance: the constructor clears the static engine
 * host, the tile map and the Java host, makes a new temporary persistent folder and points the
 * host at the repository's Assets folder. Because that host is static, the assembly attribute
 * turns off parallel test runs. Helpers advance frames, write image headers and read files still
 * open elsewhere.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Civilization.Tests
{
    /// <summary>
    /// Each test class starts from a fresh player: the repository's Assets folder and an empty
    /// persistent-data folder of its own.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        /// <summary>
        /// Found once by walking up from the test binaries to the folder holding Civilization.sln;
        /// null if no parent holds it.
        /// </summary>
        public static readonly string Root = FindRoot();
        protected readonly string Persistent;

        protected EngineTest()
        {
            EngineHost.Reset();
            TileMap.Clear();
            AndroidJavaHost.Clear();
            // The "N" format gives 32 hex digits with no dashes, so each instance gets its own
            // folder.
            Persistent = Path.Combine(Path.GetTempPath(), "civ-tests-" + Guid.NewGuid().ToString("N"));
            EngineHost.SetFolders(Path.Combine(Root, "Assets"), Persistent);
        }

        public virtual void Dispose()
        {
            EngineHost.Reset();
            TileMap.Clear();
        }

        protected static void Frames(int count, float dt = 0.02f)
        {
            for (int i = 0; i < count; i++) EngineHost.RunFrame(dt);
        }

        /// <summary>Runs frames in real time until the condition holds, as the player does.</summary>
        protected static bool RunUntil(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            // Sleeping 10 ms per frame ties the loop to real time, so the limit is in seconds, not
            // frames.
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.RunFrame(0.02f);
                System.Threading.Thread.Sleep(10);
            }
            // Checked once more so a condition met on the last frame still counts.
            return done();
        }

        /// <summary>A blank PNG: the stand-in reads only its size.</summary>
        protected static void WritePng(string path, int width, int height)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] png = new byte[24];
            new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }.CopyTo(png, 0);
            // Each size is stored as two big-endian bytes: width 300 gives bytes 1 and 44.
            png[18] = (byte)(width >> 8); png[19] = (byte)width;
            png[22] = (byte)(height >> 8); png[23] = (byte)height;
            File.WriteAllBytes(path, png);
        }

        protected static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets this open a log the game may still hold open for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader r = new StreamReader(fs)) return r.ReadToEnd();
        }

        private static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "Civilization.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
