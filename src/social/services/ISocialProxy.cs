/*
 * Declares the contract for social services: login and logout, leaderboard posting, achievements,
 * cloud saves and screenshots. Listeners implementing ISocialServices are registered through
 * AddListener. The BroadCast methods match ISocialServices callbacks for achievement report
 * results and saved-game outcomes.
 */
using com.zentedor.commons.model.achievements;
using com.garlator.model.session;

namespace com.garlator.social.services
{
    public interface ISocialProxy
    {
        void InitializeSocial();
        void Login( int from );
        void Logout( );
        bool IsTheUserLoged();

        void ShowScores();

        void PostClicks(long clicks);
        void PostStage(long stage);
        void PostEnemies(long enemyCount);
        void PostChests( long chestCount );
        void PostRestarts( long restartCount );
        /// <summary>
        /// Takes a long score together with a string board id, whereas each Post method above takes
        /// only a long value.
        /// </summary>
        void DoPostScore( long score, string boardID );
        void UpdateLeaderBoards( GameSessionData sessionData );

        void ShowAchivements ();
        /// <summary>
        /// Takes both an in-game integer achievement id and a string social achievement id.
        /// </summary>
        void UnlockAchivement (int innerGameAchivementId, string socialAchivementId);

        void BroadCastSocialAchivementReportSuccess( int socialAchievementId );
        void BroadCastSocialAchivementReportFailed( int socialAchievementId );

        void BroadCastSavedGameLoadedFromCloud();
        void BroadCastSavedGameOk();
        void BroadCastSavedGameError();

        void AddListener( ISocialServices theListener );

	    void SaveUserLogin();
        void LoadUserLogin();

        void OnAchievementUnlocked( AchievementProperty theAchievementProperty );

        void OnSocialAchievementUnlocked( AchievementProperty theAchievementProperty );

        void OnAllAchievementOfTypeUnlocked( AchievementProperty.AchievementPropertyType theAchievementType );

        void OnAllAchievementsUnlocked ();

        void OnRewardUnclaimed();
        void OnRewardClaimed( double rewardValue );

        /// <summary>
        /// Takes raw cloud data as a byte array, while SaveToCloud takes a file name string.
        /// </summary>
        void ProcessCloudData( byte[] cloudData );
        void LoadFromCloud();
        void SaveToCloud( string filename );

        void CaptureScreenshot();
        void ViewSaved();
    }
}
