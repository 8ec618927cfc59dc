namespace com.garlator
{
    /// <summary>
    /// The info button of a mini heroe row was clicked.
    /// </summary>
    public delegate void OnMiniHeroeInfoButtonClicked(int miniHeroeId);
}
