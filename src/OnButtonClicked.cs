namespace com.garlator
{
    /// <summary>
    /// The action button of a mini heroe item row was clicked.
    /// </summary>
    public delegate void OnButtonClicked(int itemId, double cost, bool unlocked);
}
