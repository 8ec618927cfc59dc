using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using com.garlator.clicker.tutorial.model;
using com.garlator.model.artifact;
using com.garlator.model.business.dao;
using com.garlator.model.dailydungeon;
using com.garlator.model.database;
using com.garlator.model.item;
using com.garlator.model.item.miniheroe;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.potion;
using com.garlator.model.miniheroe;
using com.garlator.model.options;
using com.garlator.model.player;
using com.garlator.model.recipe;
using com.garlator.model.session;
using com.garlator.model.shop.bank;
using com.garlator.model.skill.player;
using com.garlator.model.stage;
using com.garlator.util.file;
using com.garlator.utils.crytpo;
using com.zentedor.commons.model.achievements;

namespace com.garlator.storage
{
    /// <summary>
    /// Owns the save database: opens it through DataService, builds the DaoManager over its
    /// connection, creates the tables and, on a new database, fills them with the seed rows shipped
    /// in Resources/Seed (one file per table, one model as JSON per line).
    /// </summary>
    public class DatabaseManager
    {
        private const string SEED_FOLDER = "Seed/";

        private List<IDataBaseManager> listeners;
        private DataService dataService;
        private DaoManager daoManager;
        private bool encripted;
        private bool connectionOpen;

        public DatabaseManager()
        {
            listeners = new List<IDataBaseManager>();
            connectionOpen = false;
        }

        public void AddListener(IDataBaseManager listener)
        {
            // Null and already-added listeners are skipped, so each listener hears each event
            // once.
            if (listener != null && !listeners.Contains(listener))
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Opens the database, creates the missing tables and seeds the empty ones. Listeners get
        /// OnDataBaseCreated or OnDataBaseNotCreated, then OnInitCompleted.
        /// </summary>
        public void Init(bool encripted)
        {
            // Kept for later: OpenConnection and the backup check both pick their file names from
            // this flag.
            this.encripted = encripted;
            bool created = false;

            try
            {
                OpenConnection();
                CreateTables();
                // Seeding runs in one transaction: if any seed file fails, the rows seeded so far
                // are rolled back, and the next Init tries again on the still-empty tables.
                dataService.Connection.RunInTransaction(SeedTables);
                created = true;
            }
            catch (Exception e)
            {
                // Open, create and seed failures are only logged; listeners learn of them through
                // OnDataBaseNotCreated. "created" means all three steps succeeded, not that the
                // file is new.
                Debug.LogException(e);
            }

            foreach (IDataBaseManager listener in listeners)
            {
                if (created)
                {
                    listener.OnDataBaseCreated();
                }
                else
                {
                    listener.OnDataBaseNotCreated();
                }
            }

            // OnInitCompleted comes after every listener has had its created or not-created call,
            // in both outcomes.
            foreach (IDataBaseManager listener in listeners)
            {
                listener.OnInitCompleted();
            }
        }

        private void OpenConnection()
        {
            dataService = new DataService(FileNameUtil.GetPepito(encripted));
            // The DaoManager shares this connection; a reopen builds a new one, so a DaoManager
            // fetched earlier keeps the closed connection.
            daoManager = new DaoManager(dataService.Connection);
            connectionOpen = true;
        }

        /// <summary>
        /// A closed connection is opened again on the next use of DaoManager or DataService.
        /// </summary>
        private void EnsureOpen()
        {
            // Before Init has run, a reopen picks the file name with encripted still false.
            if (!connectionOpen)
            {
                OpenConnection();
            }
        }

        public void CloseConnection()
        {
            if (dataService != null && connectionOpen)
            {
                dataService.Connection.Close();
            }
            // Cleared even when nothing was open, so the next DaoManager or DataService access
            // opens a fresh connection.
            connectionOpen = false;
        }

        public DaoManager DaoManager
        {
            get
            {
                EnsureOpen();
                return daoManager;
            }
        }

        public DataService DataService
        {
            get
            {
                EnsureOpen();
                return dataService;
            }
        }

        public void CreateTables()
        {
            // Going through the property reopens a closed connection. sqlite-net's CreateTable
            // leaves existing tables and rows in place, so this can run on every start.
            SQLiteConnection connection = DataService.Connection;
            connection.CreateTable<PlayerRow>();
            connection.CreateTable<GameSessionRow>();
            connection.CreateTable<OptionModel>();
            connection.CreateTable<StageRow>();
            connection.CreateTable<PlayerSkillRow>();
            connection.CreateTable<ArtifactRow>();
            connection.CreateTable<PlayerItemRow>();
            connection.CreateTable<MiniHeroeRow>();
            connection.CreateTable<MiniHeroeItemRow>();
            connection.CreateTable<MiniHeroeWeaponRow>();
            connection.CreateTable<BankItemRow>();
            connection.CreateTable<TutorialRow>();
            connection.CreateTable<DungeonRow>();
            connection.CreateTable<AchievementRow>();
            connection.CreateTable<SocialAchievementRow>();
            connection.CreateTable<QuestRow>();
            connection.CreateTable<PotionManagerRow>();
            connection.CreateTable<IngredientManagerRow>();
            connection.CreateTable<RecipeRow>();
        }

        public void DropTables()
        {
            // Same list as CreateTables; keep the two in step. Init is needed afterwards to
            // recreate and reseed.
            SQLiteConnection connection = DataService.Connection;
            connection.DropTable<PlayerRow>();
            connection.DropTable<GameSessionRow>();
            connection.DropTable<OptionModel>();
            connection.DropTable<StageRow>();
            connection.DropTable<PlayerSkillRow>();
            connection.DropTable<ArtifactRow>();
            connection.DropTable<PlayerItemRow>();
            connection.DropTable<MiniHeroeRow>();
            connection.DropTable<MiniHeroeItemRow>();
            connection.DropTable<MiniHeroeWeaponRow>();
            connection.DropTable<BankItemRow>();
            connection.DropTable<TutorialRow>();
            connection.DropTable<DungeonRow>();
            connection.DropTable<AchievementRow>();
            connection.DropTable<SocialAchievementRow>();
            connection.DropTable<QuestRow>();
            connection.DropTable<PotionManagerRow>();
            connection.DropTable<IngredientManagerRow>();
            connection.DropTable<RecipeRow>();
        }

        /// <summary>
        /// Fills every empty table from its seed file. The row keys are the ids the DAOs' Update
        /// methods write, so InsertOrReplace keeps them (Insert would renumber the rows).
        /// </summary>
        private void SeedTables()
        {
            SeedTable<PlayerRow, PlayerModel>("Player", m => new PlayerRow(m.id, Encode(m)));
            SeedTable<GameSessionRow, GameSessionModel>("GameSession", m => new GameSessionRow(m.id, Encode(m)));
            SeedTable<StageRow, StageModel>("Stage", m => new StageRow(m.id, Encode(m)));
            SeedTable<TutorialRow, TutorialModel>("Tutorial", m => new TutorialRow(m.id, Encode(m)));
            // Every daily dungeon line gets key 1, so with several lines in the seed only the last
            // one is kept.
            SeedTable<DungeonRow, DailyDungeonModel>("DailyDungeon", m => new DungeonRow(1, Encode(m)));
            SeedTable<PotionManagerRow, PotionManagerModel>("PotionManager", m => new PotionManagerRow(m.id, Encode(m)));
            SeedTable<IngredientManagerRow, IngredientManagerModel>("IngredientManager", m => new IngredientManagerRow(m.id, Encode(m)));
            SeedTable<PlayerSkillRow, PlayerSkillModel>("PlayerSkill", m => new PlayerSkillRow(m.skillId, Encode(m)));
            SeedTable<PlayerItemRow, PlayerItemModel>("PlayerItem", m => new PlayerItemRow(m.itemId, Encode(m)));
            SeedTable<ArtifactRow, ArtifactModel>("Artifact", m => new ArtifactRow(m.artifactId, Encode(m)));
            SeedTable<MiniHeroeRow, MiniHeroeModel>("MiniHeroe", m => new MiniHeroeRow(m.miniHeroeId, Encode(m)));
            // Item rows also carry their miniheroeId next to the encoded model.
            SeedTable<MiniHeroeItemRow, MiniHeroeItemModel>("MiniHeroeItem", m => new MiniHeroeItemRow(m.miniheroeItemId, m.miniheroeId, Encode(m)));
            SeedTable<MiniHeroeWeaponRow, MiniHeroeWeaponModel>("MiniHeroeWeapon", m => new MiniHeroeWeaponRow(m.weaponId, Encode(m)));
            SeedTable<BankItemRow, BankItemModel>("BankItem", m => new BankItemRow(m.bankItemID, Encode(m)));
            SeedTable<AchievementRow, AchievementModel>("Achievement", m => new AchievementRow(m.achievementId, Encode(m)));
            // Achievement, SocialAchievement and Quest all hold AchievementModel rows, each seeded
            // from its own file.
            SeedTable<SocialAchievementRow, AchievementModel>("SocialAchievement", m => new SocialAchievementRow(m.achievementId, Encode(m)));
            SeedTable<QuestRow, AchievementModel>("Quest", m => new QuestRow(m.achievementId, Encode(m)));
            SeedTable<RecipeRow, RecipeModel>("Recipe", m => new RecipeRow(m.recipeId, Encode(m)));

            // OptionModel is a plain row (properties, no JSON): one row, sound and music on.
            SQLiteConnection connection = dataService.Connection;
            // Id is set to 1 so the single options row always has the same key.
            if (connection.Table<OptionModel>().Count() == 0)
            {
                OptionModel options = new OptionModel(true, true);
                options.Id = 1;
                connection.InsertOrReplace(options);
            }
        }

        private void SeedTable<TRow, TModel>(string seedName, Func<TModel, TRow> buildRow) where TRow : DatabaseRow, new()
        {
            SQLiteConnection connection = dataService.Connection;
            // Any existing row skips the whole table, so lines added to a seed file never reach a
            // save that already has rows.
            if (connection.Table<TRow>().Count() > 0)
            {
                return;
            }

            TextAsset seed = Resources.Load(SEED_FOLDER + seedName) as TextAsset;
            if (seed == null)
            {
                // Thrown inside the seeding transaction, so it rolls back and Init reports the
                // database as not created.
                throw new FileNotFoundException("Seed data not found", SEED_FOLDER + seedName);
            }

            // Trim also strips the carriage return of CRLF files; blank lines and lines starting
            // with "#" are skipped.
            foreach (string line in seed.text.Split('\n'))
            {
                string json = line.Trim();
                if (json.Length == 0 || json.StartsWith("#"))
                {
                    continue;
                }
                // Lines sharing a key overwrite each other; the last one wins.
                connection.InsertOrReplace(buildRow(JsonUtility.FromJson<TModel>(json)));
            }
        }

        private static byte[] Encode(object model)
        {
            // Rows hold encrypted JSON; CheckSingleRow reads them back with
            // CryptoUtils.DecryptData, so the two must stay matched.
            return CryptoUtils.EncryptData(JsonUtility.ToJson(model));
        }

        /// <summary>
        /// Opens the backup file read-only and throws when it is not a good save: a table is
        /// missing, or a single-record row is absent or does not decrypt and parse.
        /// </summary>
        public void CheckBKDataForConsistency()
        {
            // The backup file is named from the same encripted flag as the live database.
            string path = string.Format("{0}/{1}", Application.persistentDataPath, FileNameUtil.GetPepito2(encripted));
            // Checked first so a missing backup gives FileNotFoundException instead of a failure
            // to open.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Backup data not found", path);
            }

            // Read-only: the check never writes to the backup.
            SQLiteConnection backup = new SQLiteConnection(path, SQLiteOpenFlags.ReadOnly, false);
            try
            {
                CheckTable<PlayerSkillRow>(backup);
                CheckTable<ArtifactRow>(backup);
                CheckTable<PlayerItemRow>(backup);
                CheckTable<MiniHeroeRow>(backup);
                CheckTable<MiniHeroeItemRow>(backup);
                CheckTable<MiniHeroeWeaponRow>(backup);
                CheckTable<BankItemRow>(backup);
                CheckTable<AchievementRow>(backup);
                CheckTable<SocialAchievementRow>(backup);
                CheckTable<QuestRow>(backup);
                CheckTable<RecipeRow>(backup);

                // The multi-row tables above only have to exist and may be empty; these must hold
                // a first row that decrypts and parses.
                CheckSingleRow<PlayerRow, PlayerModel>(backup);
                CheckSingleRow<GameSessionRow, GameSessionModel>(backup);
                CheckSingleRow<StageRow, StageModel>(backup);
                CheckSingleRow<TutorialRow, TutorialModel>(backup);
                CheckSingleRow<DungeonRow, DailyDungeonModel>(backup);
                CheckSingleRow<PotionManagerRow, PotionManagerModel>(backup);
                CheckSingleRow<IngredientManagerRow, IngredientManagerModel>(backup);
                // Options are a plain row, so being present is enough.
                if (backup.Table<OptionModel>().FirstOrDefault() == null)
                {
                    throw new InvalidDataException("Backup data has no options");
                }
            }
            finally
            {
                // Closed on every path, including the throws above.
                backup.Close();
            }
        }

        private static void CheckTable<TRow>(SQLiteConnection connection) where TRow : DatabaseRow, new()
        {
            // Counting fails with an SQLiteException when the table or the file is not there.
            connection.Table<TRow>().Count();
        }

        private static void CheckSingleRow<TRow, TModel>(SQLiteConnection connection) where TRow : DatabaseRow, new()
        {
            TRow row = connection.Table<TRow>().FirstOrDefault();
            // Only the first row is read; later rows are not checked.
            if (row == null || JsonUtility.FromJson<TModel>(CryptoUtils.DecryptData(row.Info)) == null)
            {
                throw new InvalidDataException("Backup data has no " + typeof(TRow).Name);
            }
        }
    }
}
