namespace com.garlator
{
    /// <summary>
    /// A mini heroe skill was clicked.
    /// </summary>
    public delegate void OnMiniHeroeSkillClicked(int skillId, double skillCost);
}
