namespace com.garlator
{
    /// <summary>
    /// The action button of a helper row was clicked.
    /// </summary>
    public delegate void OnHelperItemActionButtonClicked(int itemId);
}
