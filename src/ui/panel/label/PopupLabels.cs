/*
 * Sets a popup's OK and cancel button texts when the popup is enabled. Either button may be
 * missing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class PopupLabels : PanelLabels
	{
		#region public properties

		public Text okText;
		public Text cancelText;

		#endregion

		public override void LoadLabels ()
		{
			if (okText != null)
			{
				okText.text = LanguajeManager.Instance.GetText("popup.button.ok");
			}

			if (cancelText != null)
			{
				// The cancel button reads the "popup.button.close" key rather than a
				// cancel-specific one.
				cancelText.text = LanguajeManager.Instance.GetText("popup.button.close");
			}
		}
	}
}
