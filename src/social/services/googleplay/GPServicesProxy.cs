/*
 * Connects the game to Google Play Games for sign-in, leaderboards, achievements and cloud saves,
 * and reports the outcomes to registered ISocialServices listeners. InitializeSocial reads a login
 * flag from PlayerPrefs, activates PlayGamesPlatform with saved games enabled, and starts
 * authentication. The Show methods call Login with a code so the requested UI opens once sign-in
 * succeeds. Cloud saving and loading share the mSaving flag: LoadFromCloud or SaveToCloud sets it,
 * and the asynchronous chain SavedGameSelected, SavedGameOpened, SavedGameLoaded or
 * SavedGameWritten uses it to decide whether to commit StorageManager data or read it back.
 */
using System;
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;
using com.garlator.model.session;
using com.garlator.social.services.googleplay;
using com.garlator.storage;
using com.garlator.util.languaje;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace com.garlator.social.services.googleplay
{
    public class GPServicesProxy : MonoBehaviour, ISocialProxy
    {
        /// <summary>
        /// PlayerPrefs key; SaveUserLogin writes 1 or -1 here and LoadUserLogin treats any positive
        /// value as logged in.
        /// </summary>
        public const string DATA_OPTION_USER_LOGED = "USER_LOGED";

        /// <summary>
        /// Codes passed to Login so its success callback can open the UI the player asked for;
        /// other values, such as -1, only sign in.
        /// </summary>
        private const int LOGGED_FROM_ACHIEVEMENT_BUTTON = 1;
        private const int LOGGED_FROM_LEADERBOARD_BUTTON = 2;
        private const int LOGGED_FROM_LOGIN_BUTTON = 3;

        /// <summary>
        /// True while an Authenticate callback is pending; it is serialized, so the value shows in
        /// the Inspector.
        /// </summary>
        [SerializeField] private bool mWaitingForAuth;
        /// <summary>
        /// Set by LoadUserLogin and by a successful authentication, then written to PlayerPrefs by
        /// SaveUserLogin when the component is disabled.
        /// </summary>
        [SerializeField] private bool iniciado = false;
        /// <summary>
        /// Created lazily by AddListener; stays null until the first listener is added, so every
        /// broadcast method checks for null first.
        /// </summary>
        private List<ISocialServices> listeners;
        /// <summary>
        /// Direction of the saved-game flow: true means commit local data, false means read cloud
        /// data. It must be set before the select UI or open call, because the callbacks read it
        /// later.
        /// </summary>
        private bool mSaving;
        private Texture2D mScreenImage;
        public Sprite screenImage;


        /// <summary>
        /// InitializeInstance has to run before Activate. Activate makes PlayGamesPlatform the
        /// Social.Active that the casts in Logout and the cloud methods depend on. Any exception is
        /// logged, not rethrown.
        /// </summary>
        public void InitializeSocial()
        {
            Debug.Log("GPServicesProxy:InitialiceSocial()");
            iniciado = false;

            if (iniciado)
                return;

            try
            {
                LoadUserLogin();

                // EnableSavedGames is required for the SavedGame API used by LoadFromCloud,
                // SaveToCloud and ViewSaved.
                var config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
                PlayGamesPlatform.InitializeInstance(config);
                PlayGamesPlatform.Activate();

                // -1 matches no case in Login's switch, so startup only signs in and opens no UI.
                Login(-1);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Does nothing if already authenticated, so the switch runs only after a new sign-in.
        /// Authentication is asynchronous; on failure only mWaitingForAuth is cleared.
        /// </summary>
        public void Login(int from)
        {
            if (!Social.localUser.authenticated)
            {
                mWaitingForAuth = true;
                Social.localUser.Authenticate(success =>
                {
                    mWaitingForAuth = false;
                    if (success)
                    {
                        Debug.Log("LOGING A GP EXITOSO");
                        iniciado = true;

                        // Example: ShowScores while signed out calls Login(2); after success,
                        // ShowScores runs again, finds the user authenticated and opens the
                        // leaderboard UI.
                        switch (from)
                        {
                            case LOGGED_FROM_ACHIEVEMENT_BUTTON:
                                ShowAchivements();
                                break;
                            case LOGGED_FROM_LEADERBOARD_BUTTON:
                                ShowScores();
                                break;
                        }
                    }
                });
            }
        }

        public void Logout()
        {
            ((PlayGamesPlatform) Social.Active).SignOut();
        }

        /// <summary>
        /// Opens the leaderboard UI if signed in, otherwise signs in first and opens it from the
        /// callback.
        /// </summary>
        public void ShowScores()
        {
            if (IsTheUserLoged())
            {
                Social.Active.ShowLeaderboardUI();
            }
            else
            {
                Login(LOGGED_FROM_LEADERBOARD_BUTTON);
            }
        }

        public void ShowAchivements()
        {
            if (IsTheUserLoged())
            {
                Social.Active.ShowAchievementsUI();
            }
            else
            {
                Login(LOGGED_FROM_ACHIEVEMENT_BUTTON);
            }
        }

        /// <summary>
        /// Exceptions from the platform are logged and count as not logged in, so callers get a
        /// plain false.
        /// </summary>
        public bool IsTheUserLoged()
        {
            var isLogged = false;
            try
            {
                isLogged = Social.localUser.authenticated;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                isLogged = false;
            }

            return isLogged;
        }

        /// <summary>
        /// Each Post method sends one count to a fixed leaderboard id through DoPostScore.
        /// </summary>
        public void PostClicks(long clicks)
        {
            DoPostScore(clicks, "LEADERBOARD_ID_CLICKS");
        }

        public void PostStage(long stage)
        {
            DoPostScore(stage, "LEADERBOARD_ID_STAGES");
        }

        public void PostEnemies(long enemyCount)
        {
            DoPostScore(enemyCount, "LEADERBOARD_ID_ENEMIES");
        }

        public void PostChests(long chestCount)
        {
            DoPostScore(chestCount, "LEADERBOARD_ID_CHESTS");
        }

        public void PostRestarts(long restartCount)
        {
            DoPostScore(restartCount, "LEADERBOARD_ID_RESTARTS");
        }

        /// <summary>
        /// Returns without reporting when not signed in. The success or failure of the report is
        /// only logged and not passed back to callers.
        /// </summary>
        public void DoPostScore(long score, string boardID)
        {
            if (IsTheUserLoged())
            {
                Social.ReportScore(score, boardID, success =>
                {
                    if (success)
                        Debug.Log("Successfully reported score");
                    else
                        Debug.Log("*** Failed to report score ");
                });
            }
        }

        /// <summary>
        /// Reporting 100 percent progress unlocks the achievement. Listeners get the in-game id,
        /// not the social id. When signed out, the failure broadcast happens at once, before this
        /// method returns.
        /// </summary>
        public void UnlockAchivement(int innerGameAchivementId, string socialAchivementId)
        {
            Debug.Log(string.Format("Unlocking Achivement {0} {1}", innerGameAchivementId, socialAchivementId));
            if (IsTheUserLoged())
            {
                Social.ReportProgress(socialAchivementId, 100f, success =>
                {
                    if (success)
                    {
                        Debug.Log("Successfully reported achievement");
                        BroadCastSocialAchivementReportSuccess(innerGameAchivementId);
                    }
                    else
                    {
                        Debug.Log("*** Failed to report achievement ");
                        BroadCastSocialAchivementReportFailed(innerGameAchivementId);
                    }
                });
            }
            else
            {
                Debug.LogError("*** Failed to report achievement, User not logged");
                BroadCastSocialAchivementReportFailed(innerGameAchivementId);
            }
        }

        /// <summary>
        /// Receives the in-game id passed by UnlockAchivement; null entries are skipped and nothing
        /// happens without listeners.
        /// </summary>
        public void BroadCastSocialAchivementReportSuccess(int socialAchievementId)
        {
            if (listeners != null)
            {
                foreach (var each in listeners)
                {
                    if (each != null)
                        each.OnAchievementReportSuccess(socialAchievementId);
                }
            }
        }

        public void BroadCastSocialAchivementReportFailed(int socialAchievementId)
        {
            if (listeners != null)
            {
                foreach (var each in listeners)
                {
                    if (each != null)
                        each.OnAchievementReportFailed(socialAchievementId);
                }
            }
        }

        public void BroadCastSavedGameLoadedFromCloud()
        {
            if (listeners != null)
            {
                foreach (var each in listeners)
                {
                    if (each != null)
                        each.OnSavedGameLoadedFromCloud();
                }
            }
        }

        public void BroadCastSavedGameOk()
        {
            if (listeners != null)
            {
                foreach (var each in listeners)
                {
                    if (each != null)
                        each.OnSavedGameOk();
                }
            }
        }

        public void BroadCastSavedGameError()
        {
            if (listeners != null)
            {
                foreach (var each in listeners)
                {
                    if (each != null)
                        each.OnSavedGameError();
                }
            }
        }

        /// <summary>
        /// Each post has its own try block, so an exception in one leaderboard update does not stop
        /// the rest.
        /// </summary>
        public void UpdateLeaderBoards(GameSessionData sessionData)
        {
            if (sessionData == null)
                return;

            if (IsTheUserLoged())
            {
                try
                {
                    PostClicks((long)sessionData.TotalClicks);
                }
                catch (Exception ex)
                {
                }

                try
                {
                    // Example: 120 dead enemies plus 5 dead bosses posts 125 to the enemies
                    // leaderboard.
                    PostEnemies((long)(sessionData.DeadEnemies + sessionData.DeadBoss));
                }
                catch (Exception ex)
                {
                }

                try
                {
                    PostStage(sessionData.MaxStage);
                }
                catch (Exception ex)
                {
                }

                try
                {
                    PostChests((long)sessionData.FairyCount);
                }
                catch (Exception ex)
                {
                }

                try
                {
                    PostRestarts(sessionData.RestartPoints);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Stores 1 when iniciado is true and -1 otherwise; Save flushes PlayerPrefs to disk right
        /// away.
        /// </summary>
        public void SaveUserLogin()
        {
            try
            {
                if (iniciado)
                    PlayerPrefs.SetInt(DATA_OPTION_USER_LOGED, 1);
                else
                    PlayerPrefs.SetInt(DATA_OPTION_USER_LOGED, -1);
                PlayerPrefs.Save();
            }
            catch (UnityException ex)
            {
                Debug.LogException(ex);
            }
        }

        public void LoadUserLogin()
        {
            try
            {
                // The default of 1 treats a missing key, such as on first launch, as logged in.
                if (PlayerPrefs.GetInt(DATA_OPTION_USER_LOGED, 1) > 0)
                    iniciado = true;
                else
                    iniciado = false;
            }
            catch (UnityException ex)
            {
                Debug.LogException(ex);
            }
        }

        /// <summary>
        /// Unity calls this when the component is disabled or destroyed, which persists the login
        /// flag at that point.
        /// </summary>
        void OnDisable()
        {
            SaveUserLogin();
        }


        #region ISocialProxy implementation

        public void OnAchievementUnlocked(AchievementProperty theAchievementProperty)
        {
        }

        /// <summary>
        /// Translates the game's SocialAchievementId into a Play Games achievement id; ids not
        /// listed in the switch are ignored.
        /// </summary>
        public void OnSocialAchievementUnlocked(AchievementProperty theAchievementProperty)
        {
            if (theAchievementProperty != null)
            {
                switch (theAchievementProperty.SocialAchievementId)
                {
                    case 10000:
                        UnlockAchivement(10000,
                            "ACHIEVEMENT_ID_CLICKS_1");
                        break;
                    case 20000:
                        UnlockAchivement(20000,
                            "ACHIEVEMENT_ID_CLICKS_2");
                        break;
                    case 30000:
                        UnlockAchivement(30000,
                            "ACHIEVEMENT_ID_CLICKS_3");
                        break;
                    case 40000:
                        UnlockAchivement(40000,
                            "ACHIEVEMENT_ID_CLICKS_4");
                        break;
                    case 50000:
                        break;
                    case 60000:
                        UnlockAchivement(60000,
                            "ACHIEVEMENT_ID_CLICKS_5");
                        break;
                }
            }
        }

        public void OnAllAchievementOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType)
        {
        }

        public void OnAllAchievementsUnlocked()
        {
        }

        public void OnRewardUnclaimed()
        {
        }

        public void OnRewardClaimed(double rewardValue)
        {
        }

        #endregion

        /// <summary>
        /// Null and already-registered listeners are ignored, so each listener is notified at most
        /// once per broadcast.
        /// </summary>
        public void AddListener(ISocialServices theListener)
        {
            if (theListener == null)
                return;

            if (listeners == null)
            {
                listeners = new List<ISocialServices>();
            }

            if (!listeners.Contains(theListener))
            {
                listeners.Add(theListener);
            }
        }

        /// <summary>
        /// Null data means the slot has nothing saved, so listeners are not notified. Otherwise
        /// StorageManager restores the bytes before listeners hear that the load finished.
        /// </summary>
        public void ProcessCloudData(byte[] cloudData)
        {
            if (cloudData == null)
            {
                Debug.Log("No data saved to the cloud yet...");
                return;
            }
            Debug.Log("Decoding cloud data from bytes.");
            StorageManager.Instance.RestoreBackupDataFromCloud(cloudData);

            BroadCastSavedGameLoadedFromCloud();
        }

        


        /// <summary>
        /// Clears mSaving so the selection leads to a read. The picker shows at most 4 saves with
        /// create and delete turned off, and the choice arrives in SavedGameSelected.
        /// </summary>
        public void LoadFromCloud()
        {
            Debug.Log("Loading game progress from the cloud.");
            mSaving = false;
            ((PlayGamesPlatform) Social.Active).SavedGame.ShowSelectSavedGameUI(
                LanguajeManager.Instance.GetText("cloud.load"),
                4, // maximum saved games to be shown,
                false, // cannot perform create operations,
                false, // cannot perform delete operations,
                SavedGameSelected
            );
        }

        /// <summary>
        /// Does nothing when signed out. A null filename opens the picker with create and delete
        /// allowed; a given filename skips the picker and opens that save directly.
        /// </summary>
        public void SaveToCloud(string filename)
        {
            Debug.Log("GPservicesProxy::SaveToCloud ()");
            if (IsTheUserLoged())
            {
                Debug.Log("Saving progress to the cloud...");
                mSaving = true;

                if (filename == null)
                {
                    ((PlayGamesPlatform) Social.Active).SavedGame.ShowSelectSavedGameUI(
                        LanguajeManager.Instance.GetText("cloud.save"), 4, true, true, SavedGameSelected);
                }
                else
                {
                    ((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                        filename,
                        DataSource.ReadCacheOrNetwork,
                        ConflictResolutionStrategy.UseLongestPlaytime,
                        SavedGameOpened);
                }
            }
        }

        public void CaptureScreenshot()
        {
        }

        public void ViewSaved()
        {
            ((PlayGamesPlatform) Social.Active).SavedGame.ShowSelectSavedGameUI(
                LanguajeManager.Instance.GetText("cloud.saved"), 4,
                false, true, OnViewSaved);
        }

        /// <summary>
        /// Only a real selection continues. In save mode an empty filename, meaning a new slot,
        /// gets "save" followed by the binary form of the current time. In load mode the filename
        /// is used as it is.
        /// </summary>
        public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
        {
            if (status == SelectUIStatus.SavedGameSelected)
            {
                var filename = game.Filename;
                Debug.Log("opening saved game:  " + game);
                if (mSaving)
                {
                    if (filename == null || filename.Length == 0)
                    {
                        // Make a unqie name
                        filename = "save" + DateTime.Now.ToBinary ();
                    }
                }

                ((PlayGamesPlatform) Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                    filename,
                    DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime,
                    SavedGameOpened);
            }
            else
            {
                Debug.LogWarning("Error selecting save game: " + status);
            }
        }

        /// <summary>
        /// On a successful open, mSaving picks the branch: save commits fresh StorageManager data,
        /// load reads the bytes into SavedGameLoaded.
        /// </summary>
        public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                if (mSaving)
                {
                    Debug.Log("Saving to " + game);
                    byte[] savedData = StorageManager.Instance.PrepareDataForCloudSave();
                    // With no data to commit, the chain stops here and no listener is told of
                    // success or error.
                    if (savedData == null)
                    {
                        Debug.Log("Data for Cloud Save is NULL");
                        return;
                    }

                    // The new description records the local time of the save; only the description
                    // is changed in the metadata.
                    var updatedMetadata =
                        new SavedGameMetadataUpdate.Builder().WithUpdatedDescription("Saved Game at " + DateTime.Now)
                            .Build();

                    ((PlayGamesPlatform) Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, savedData,
                        SavedGameWritten);
                }
                else
                {
                    ((PlayGamesPlatform) Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
                }
            }
            else
            {
                Debug.LogWarning("Error opening game: " + status);
            }
        }

        /// <summary>
        /// Passes the bytes to ProcessCloudData only on success; failures are only logged.
        /// </summary>
        public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                Debug.Log(("SaveGameLoaded, success=" + status));
                ProcessCloudData(data);
            }
            else
            {
                Debug.LogWarning(("Error reading game: " + status));
            }
        }

        /// <summary>
        /// Tells listeners the outcome, then removes the backup data in both the success and the
        /// error case.
        /// </summary>
        public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                Debug.Log(("Game " + game.Description + " written"));
                BroadCastSavedGameOk();
            }
            else
            {
                Debug.LogWarning(("Error saving game: " + status));
                BroadCastSavedGameError();
            }
            
            StorageManager.Instance.RemoveBackupData();
        }

        public void OnViewSaved(SelectUIStatus status, ISavedGameMetadata game)
        {
        }
    }
}
