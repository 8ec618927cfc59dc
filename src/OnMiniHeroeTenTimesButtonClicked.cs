namespace com.garlator
{
    /// <summary>
    /// The level up ten times button of a mini heroe row was clicked.
    /// </summary>
    public delegate void OnMiniHeroeTenTimesButtonClicked(int miniHeroeId);
}
