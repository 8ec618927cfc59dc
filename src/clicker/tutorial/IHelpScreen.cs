namespace com.garlator.clicker.tutorial
{
    /// <summary>
    /// Taps on the tutorial overlay (HelpScreenHUD).
    /// </summary>
    public interface IHelpScreen
    {
        void OnUpperButtonClicked();
        void OnMiddleButtonClicked();
        void OnLowerButtonClicked();
        void OnBackgroundButtonClicked();
    }
}
