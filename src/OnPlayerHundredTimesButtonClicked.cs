namespace com.garlator
{
    /// <summary>
    /// The level up a hundred times button of the player row was clicked.
    /// </summary>
    public delegate void OnPlayerHundredTimesButtonClicked(int itemId);
}
