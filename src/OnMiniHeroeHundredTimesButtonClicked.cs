namespace com.garlator
{
    /// <summary>
    /// The level up a hundred times button of a mini heroe row was clicked.
    /// </summary>
    public delegate void OnMiniHeroeHundredTimesButtonClicked(int miniHeroeId);
}
