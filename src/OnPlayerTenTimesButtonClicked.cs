namespace com.garlator
{
    /// <summary>
    /// The level up ten times button of the player row was clicked.
    /// </summary>
    public delegate void OnPlayerTenTimesButtonClicked(int itemId);
}
