/*
 * Localizes the full mini-hero panel's level, damage, equipment, skills and empty-equipment
 * labels, and skips any that are unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.util.languaje;

namespace com.garlator.ui.panel.label
{
	public class MiniHeroeFullPanelLabels : PanelLabels
	{
		#region public properties

		public Text levelLabel;
		public Text damageLabel;
		public Text equipmentLabel;
		public Text skillsLabel;
		public Text noItemLabel;

		#endregion

		#region implemented abstract members of PanelLabels

		public override void LoadLabels ()
		{
			if (levelLabel != null)
			{
				levelLabel.text = LanguajeManager.Instance.GetText("commons.level.full"); 
			}

			// Unity's implicit bool conversion on an Object is false both for an unassigned
			// reference and for a destroyed one, so it acts as the same guard as the != null check
			// above.
			if (damageLabel)
			{
				damageLabel.text = LanguajeManager.Instance.GetText("commons.damage.heroes.full");
			}

			if (equipmentLabel)
			{
				equipmentLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.equipment.title");
			}

			if (skillsLabel)
			{
				skillsLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.skills.title");
			}

			if (noItemLabel)
			{
				noItemLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.equipment.no.item");
			}
		}

		#endregion
	}
}
