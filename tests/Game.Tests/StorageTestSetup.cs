using System;
using System.IO;
using com.garlator.storage;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Shared setup for the storage tests: a temporary save folder as
    /// Application.persistentDataPath, and a StorageManager on a GameObject as a scene holds it.
    /// </summary>
    public static class StorageTestSetup
    {
        public static string NewSaveFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            PlayerLoop.ResetWorld();
            Application.SetPersistentDataPath(folder);
            return folder;
        }

        /// <summary>The scene's StorageManager, initialised through StorageManager.Instance.</summary>
        public static StorageManager NewStorageManager()
        {
            GameObject holder = new GameObject("StorageManager");
            holder.AddComponent<StorageManager>();
            return StorageManager.Instance;
        }

        /// <summary>Closes the database and clears the scene, as leaving it would.</summary>
        public static void Discard(StorageManager storageManager)
        {
            storageManager.Close();
            PlayerLoop.ResetWorld();
        }

        public static string DatabasePath(string folder)
        {
            return Path.Combine(folder, com.garlator.util.file.FileNameUtil.GetPepito(false));
        }
    }
}
