namespace com.garlator
{
    /// <summary>
    /// Buttons of the restart game (for amulets) popup.
    /// </summary>
    public interface IRestartGamePopup
    {
        void OnRestartGameButtonClick();
        void OnCancelRestartGameButtonClick();
        void OnCloseRestartPopupButtonClick();
    }
}
