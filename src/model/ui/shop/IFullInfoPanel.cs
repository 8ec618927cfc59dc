/*
 * Declares a single callback for the info panel being closed.
 */
namespace com.garlator.model.ui.shop
{
    public interface IFullInfoPanel
    {
        void OnInfoPanelClosed();
    }
}
