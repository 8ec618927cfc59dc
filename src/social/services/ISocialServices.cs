/*
 * Declares callbacks for an achievement report succeeding or failing, keyed by social achievement
 * id, and for a saved game loading from the cloud, saving correctly or failing.
 */
namespace com.garlator.social.services
{
    public interface ISocialServices
    {
        void OnAchievementReportSuccess( int socialAchievementId );
        void OnAchievementReportFailed( int socialAchievementId );

        void OnSavedGameLoadedFromCloud();
        void OnSavedGameOk();
        void OnSavedGameError();
    }
}
