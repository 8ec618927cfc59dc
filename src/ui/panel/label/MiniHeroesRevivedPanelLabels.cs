/*
 * Sets the revived mini-hero panel's description and OK button text from localized keys each time
 * the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class MiniHeroesRevivedPanelLabels : PanelLabels
	{
		#region public properties

		public Text descriptionText;
		public Text okButtonText;

		#endregion

		public override void LoadLabels ()
		{		
			descriptionText.text = LanguajeManager.Instance.GetText("miniheroe.panel.revive.title");
			okButtonText.text = LanguajeManager.Instance.GetText("miniheroe.panel.revive.button.ok");
		}
	}
}
