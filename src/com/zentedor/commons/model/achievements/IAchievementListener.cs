namespace com.zentedor.commons.model.achievements
{
    /// <summary>
    /// Achievement events sent by the AchievementManager.
    /// </summary>
    public interface IAchievementListener
    {
        /// <summary>There are unclaimed achievement rewards.</summary>
        void OnRewardUnclaimed();
        void OnAchievementUnlocked(AchievementProperty theAchievementProperty);
        void OnAllAchievementOfTypeUnlocked(AchievementProperty.AchievementPropertyType theAchievementType);
        void OnSocialAchievementUnlocked(AchievementProperty theAchievementProperty);
        void OnAllAchievementsUnlocked();
        void OnRewardClaimed(double rewardValue);
    }
}
