namespace com.garlator.model.item.miniheroe
{
    /// <summary>
    /// The image of a mini heroe item row was clicked.
    /// </summary>
    public delegate void OnImageButtonClicked(int itemId);
}
