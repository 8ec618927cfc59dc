namespace com.garlator
{
    /// <summary>
    /// The action button of a bank (or artifact) row was clicked.
    /// </summary>
    public delegate void OnBankItemActionButtonClicked(int itemId);
}
