namespace com.garlator
{
    /// <summary>
    /// Buttons of a shop row.
    /// </summary>
    public interface IShopButton
    {
        void OnActionButtonClick(int itemID);
        void OnInfoButtonClick(int itemID);
        void OnReviveButtonClick(int itemID);
    }
}
