using System.Collections.Generic;
using System.IO;
using com.garlator.model.business.dao;
using com.garlator.model.options;
using com.garlator.model.player;
using com.garlator.storage;
using Xunit;

namespace Game.Tests
{
    public class StorageTests
    {
        [Fact]
        public void RestoreBringsBackTheBackedUpValue()
        {
            // The folder is not passed on. The storage created next must use the one set here,
            // since its paths are checked against it.
            string folder = StorageTestSetup.NewSaveFolder();
            StorageManager storage = StorageTestSetup.NewStorageManager();
            SetCoins(storage, 100);

            storage.BackUpData();
            // The backup sits beside the database with a "-bk" suffix.
            Assert.True(File.Exists(StorageTestSetup.DatabasePath(folder) + "-bk"));
            SetCoins(storage, 999);
            storage.RestoreBackupData();

            // A successful restore consumes the backup file.
            Assert.False(File.Exists(StorageTestSetup.DatabasePath(folder) + "-bk"));
            Assert.Equal(100, storage.DaoManager.PlayerDao.Load().coins);
            // The first manager is discarded before a second one opens the same save.
            StorageTestSetup.Discard(storage);

            // The scene is loaded again after a restore; its StorageManager reads the same save.
            StorageManager reopened = StorageTestSetup.NewStorageManager();
            Assert.Equal(100, reopened.DaoManager.PlayerDao.Load().coins);
            StorageTestSetup.Discard(reopened);
        }

        [Fact]
        public void DamagedBackupIsRefusedAndTheDatabaseKeepsItsValues()
        {
            string folder = StorageTestSetup.NewSaveFolder();
            string backup = StorageTestSetup.DatabasePath(folder) + "-bk";
            StorageManager storage = StorageTestSetup.NewStorageManager();
            SetCoins(storage, 42);

            // Bytes that are not a database must be refused without touching the live values.
            File.WriteAllBytes(backup, System.Text.Encoding.UTF8.GetBytes("this is not a saved game"));
            storage.RestoreBackupData();
            Assert.Equal(42, storage.DaoManager.PlayerDao.Load().coins);
            // A refused backup is left where it was.
            Assert.True(File.Exists(backup));

            // A readable SQLite file without the game's tables is refused too.
            File.Delete(backup);
            // Opening a connection creates an empty SQLite file with none of the game's tables.
            new SQLite.SQLiteConnection(backup).Close();
            storage.RestoreBackupDataFromCloud(File.ReadAllBytes(backup));
            Assert.Equal(42, storage.DaoManager.PlayerDao.Load().coins);
            StorageTestSetup.Discard(storage);

            StorageManager reopened = StorageTestSetup.NewStorageManager();
            Assert.Equal(42, reopened.DaoManager.PlayerDao.Load().coins);
            StorageTestSetup.Discard(reopened);
        }

        [Fact]
        public void NewDatabaseIsCreatedAndFilledFromTheSeedData()
        {
            string folder = StorageTestSetup.NewSaveFolder();
            RecordingListener listener = new RecordingListener();
            DatabaseManager database = new DatabaseManager();
            database.AddListener(listener);
            database.Init(false);

            // Order matters: created is reported before completed.
            Assert.Equal(new List<string> { "created", "completed" }, listener.Calls);
            Assert.True(File.Exists(StorageTestSetup.DatabasePath(folder)));

            DaoManager dao = database.DaoManager;
            // Seeded rows use id 1, and updates key on those ids.
            Assert.Equal(1, dao.PlayerDao.Load().id);
            Assert.Equal(1, dao.GameSessionDao.Load().loginsInARow);
            OptionModel options = dao.OptionsDao.Load();
            Assert.True(options.Sound && options.Music);
            Assert.Equal(1, dao.StageDao.Load().stageNumber);
            Assert.NotNull(dao.TutorialDao.Load().tutorialScreensViewed);
            Assert.NotNull(dao.DungeonDao.Load());

            // Every Update keys on the seeded ids, so a save lands on its row.
            var artifact = dao.ArtifactDao.LoadArtifactById(12);
            artifact.artifactLevel = 4;
            dao.ArtifactDao.Update(artifact);
            var session = dao.GameSessionDao.Load();
            session.totalClicks = 77;
            dao.GameSessionDao.Update(session);
            // The connection is closed so the second manager opens the file fresh.
            database.CloseConnection();

            // A second start finds the filled database and seeds nothing twice.
            DatabaseManager again = new DatabaseManager();
            again.Init(false);
            // Values written through Update survive a restart; seeding again would have
            // overwritten them.
            Assert.Equal(4, again.DaoManager.ArtifactDao.LoadArtifactById(12).artifactLevel);
            Assert.Equal(77, again.DaoManager.GameSessionDao.Load().totalClicks);
            again.CloseConnection();
        }

        private static void SetCoins(StorageManager storage, double coins)
        {
            PlayerModel player = storage.DaoManager.PlayerDao.Load();
            player.coins = coins;
            storage.DaoManager.PlayerDao.Update(player);
        }

        private class RecordingListener : IDataBaseManager
        {
            public List<string> Calls = new List<string>();

            public void OnDataBaseCreated() { Calls.Add("created"); }
            public void OnDataBaseNotCreated() { Calls.Add("not created"); }
            public void OnInitCompleted() { Calls.Add("completed"); }
        }
    }
}
