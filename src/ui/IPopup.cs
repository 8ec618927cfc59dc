/*
 * Declares a single callback for a popup being hidden.
 */
namespace com.garlator.ui
{
	public interface IPopup
	{
	    void OnHidePopup ();
	}
}
