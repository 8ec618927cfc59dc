namespace com.garlator
{
    /// <summary>
    /// The revive button of a mini heroe row was clicked.
    /// </summary>
    public delegate void OnMiniHeroeReviveButtonClicked(int miniHeroeId);
}
