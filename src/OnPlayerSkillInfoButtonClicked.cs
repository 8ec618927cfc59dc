namespace com.garlator
{
    /// <summary>
    /// The info button of a player skill row was clicked.
    /// </summary>
    public delegate void OnPlayerSkillInfoButtonClicked(int skillId);
}
