namespace com.zentedor.commons.model.achievements
{
    /// <summary>
    /// The action button of an achievement row was clicked.
    /// </summary>
    public delegate void OnAchievementActionButtonClicked(AchievementProperty.AchievementPropertyType achievementType);
}
