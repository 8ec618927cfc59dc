namespace com.garlator
{
    /// <summary>
    /// Buttons of the confirmation popup.
    /// </summary>
    public interface IConfirmationPopup
    {
        void OnOkButtonClick();
        void OnCancelButtonClick();
        void OnCloseButtonClick();
    }
}
