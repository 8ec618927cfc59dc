namespace com.garlator
{
    /// <summary>
    /// The action button of a potion row was clicked.
    /// </summary>
    public delegate void OnPotionActionButtonClicked(int potionId);
}
