namespace com.garlator
{
    /// <summary>
    /// Buttons of the buy diamonds popup. The item id is -1 when there is no item.
    /// </summary>
    public interface IBuyConfirmationPopup
    {
        void OnMinimalBuyButtonClick(int itemID);
        void OnBestBuyButtonClick(int itemID);
        void OnBuyCloseButtonClick();
    }
}
