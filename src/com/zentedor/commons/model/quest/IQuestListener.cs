using com.zentedor.commons.model.achievements;

namespace com.zentedor.commons.model.quest
{
    /// <summary>
    /// Quest events sent by the QuestManager.
    /// </summary>
    public interface IQuestListener
    {
        /// <summary>There are unclaimed quest rewards.</summary>
        void OnQuestRewardUnclaimed();
        void OnQuestUnlocked(AchievementProperty theAchievementProperty);
        void OnAllQuestOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType);
        void OnQuestRestarted();
        void OnAllQuestsUnlocked();
        void OnQuestRewardClaimed(double rewardValue);
        void OnQuestPanelActive();
    }
}
