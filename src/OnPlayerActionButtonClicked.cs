namespace com.garlator
{
    /// <summary>
    /// The action (level up) button of the player row was clicked.
    /// </summary>
    public delegate void OnPlayerActionButtonClicked(int itemId);
}
