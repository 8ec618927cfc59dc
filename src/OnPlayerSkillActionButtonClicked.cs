namespace com.garlator
{
    /// <summary>
    /// The action button of a player skill row was clicked.
    /// </summary>
    public delegate void OnPlayerSkillActionButtonClicked(int skillId);
}
