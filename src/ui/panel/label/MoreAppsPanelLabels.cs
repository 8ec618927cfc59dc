/*
 * Sets the more-apps label by reusing the option panel's "option.panel.more" key, so both panels
 * show the same text.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class MoreAppsPanelLabels : PanelLabels
	{
		#region public properties

		public Text moreAppsLabel;

		#endregion

		public override void LoadLabels ()
		{
			moreAppsLabel.text = LanguajeManager.Instance.GetText("option.panel.more"); 
		}
	}
}
