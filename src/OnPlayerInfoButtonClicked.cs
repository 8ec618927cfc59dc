namespace com.garlator
{
    /// <summary>
    /// The info button of the player row was clicked.
    /// </summary>
    public delegate void OnPlayerInfoButtonClicked(int itemId);
}
