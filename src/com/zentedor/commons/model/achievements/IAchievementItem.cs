namespace com.zentedor.commons.model.achievements
{
    /// <summary>
    /// Buttons of an achievement (or quest) row.
    /// </summary>
    public interface IAchievementItem
    {
        void OnClaimRewardButtonClicked(AchievementProperty.AchievementPropertyType achievementType);
        void OnEndButtonClicked(AchievementProperty.AchievementPropertyType achievementType);
    }
}
