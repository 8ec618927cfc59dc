namespace com.garlator
{
    /// <summary>
    /// Buttons of the restore (cloud) game popup.
    /// </summary>
    public interface IRestoreGamePopup
    {
        void OnRestoreGameButtonClick();
        void OnCancelRestoreGameButtonClick();
        void OnCloseRestorePopupButtonClick();
    }
}
