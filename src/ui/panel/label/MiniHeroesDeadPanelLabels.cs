/*
 * Fills the skill-loss description and the revive button text on the dead mini-hero panel each
 * time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class MiniHeroesDeadPanelLabels : PanelLabels
	{
		#region public properties

		public Text titleText;
		public Text skillLooseText;
		public Text skillLooseLabel;
		public Text recoverText;
		public Text reviveButtonText;

		#endregion

		public override void LoadLabels ()
		{
			skillLooseText.text = LanguajeManager.Instance.GetText("miniheroe.panel.dead.skillLoose.description");
			// Neither field is null-checked here, so both must be assigned.
			reviveButtonText.text = LanguajeManager.Instance.GetText("miniheroe.panel.dead.revive.button");
		}
	}
}
