/*
 * Sets the help panel title to localized text each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class HelpPanelLabels : PanelLabels
	{
		#region public properties

		public Text helpLabel;

		#endregion

		public override void LoadLabels ()
		{
			helpLabel.text = LanguajeManager.Instance.GetText("help.panel.title");
		}
	}
}
