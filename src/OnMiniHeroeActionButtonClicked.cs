namespace com.garlator
{
    /// <summary>
    /// The action (hire or level up) button of a mini heroe row was clicked.
    /// </summary>
    public delegate void OnMiniHeroeActionButtonClicked(int miniHeroeId);
}
