/*
 * Declares persistence for quests kept as AchievementModel records: load all as a list, load one
 * by integer id, update, and an insert that returns an int.
 */
using System.Collections.Generic;
using com.zentedor.commons.model.achievements;


namespace com.garlator.model.business.dao
{
    public interface IQuestDao
    {
        List< AchievementModel > LoadAll ();
        AchievementModel LoadById (int questId);
        void Update(AchievementModel achievementModel);
        int Insert(AchievementModel achievementModel);
    }
}
