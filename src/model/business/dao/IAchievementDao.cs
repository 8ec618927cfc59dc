using System.Collections.Generic;
using com.zentedor.commons.model.achievements;

namespace com.garlator.model.business.dao
{
    /// <summary>
    /// The Social methods work on a second set of achievement models, kept apart from LoadAll's.
    /// </summary>
    public interface IAchievementDao
    {
        AchievementModel LoadById(int achievementId);
        List< AchievementModel > LoadAll();
        void Update(AchievementModel achievementModel);
        int Insert(AchievementModel achievementModel);
        List< AchievementModel > LoadAllSocial();
        void UpdateSocial(AchievementModel achievementModel);
        int InsertSocial(AchievementModel achievementModel);
    }
}
