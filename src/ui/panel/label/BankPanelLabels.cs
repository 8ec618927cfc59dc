/*
 * Sets the bank panel title to localized text each time the panel becomes enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class BankPanelLabels : PanelLabels
	{
		#region public properties

		public Text bankLabel;

		#endregion

		public override void LoadLabels ()
		{
			bankLabel.text = LanguajeManager.Instance.GetText("bank.panel.title");
		}
	}
}
