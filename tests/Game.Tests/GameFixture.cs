using System;
using System.IO;
using com.garlator.model.player;
using com.garlator.storage;
using Host;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The whole game started as the host starts it (scene 0, then the game scene built by the
    /// host's SceneBuilder) on a temporary save folder, for the job tests: run game time, tap the
    /// enemy, click what a button calls, read the player and the texts on screen.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public string SaveFolder { get; private set; }

        public Host.Game Game { get; private set; }

        /// <summary>Starts the game on a new temporary save folder.</summary>
        public GameFixture() : this(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")))
        {
        }

        /// <summary>Starts the game on <paramref name="saveFolder"/> (kept as it is).</summary>
        public GameFixture(string saveFolder)
        {
            SaveFolder = saveFolder;
            Debug.errorCount = 0;
            // Every start takes the same random path (critical hits, drops, presents).
            UnityEngine.Random.InitState(1);
            Game = Host.Game.Start(saveFolder);
        }

        public Player Player { get { return Player.instance; } }

        public void Run(float seconds)
        {
            Game.Wait(seconds);
        }

        public void Tap()
        {
            Game.Tap();
        }

        public bool Click(string objectName, string methodName, params string[] args)
        {
            return Game.Click(objectName, methodName, args, Console.Out);
        }

        /// <summary>The text shown on the object at this path ("Canvas/HUD/CoinHUD/currencyText"), or null.</summary>
        public string TextAt(string path)
        {
            foreach (var text in Game.Texts())
            {
                if (text.Key == path) return text.Value;
            }
            return null;
        }

        /// <summary>Quits as the player would (the game saves) and closes the database.</summary>
        public void Quit()
        {
            Game.Quit();
            StorageManager storage = UnityEngine.Object.FindObjectOfType(typeof(StorageManager)) as StorageManager;
            if (storage != null) storage.Close();
            PlayerLoop.ResetWorld();
        }

        public void Dispose()
        {
            if (!PlayerLoop.QuitRequested) Quit();
        }
    }
}
