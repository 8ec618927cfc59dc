/*
 * Fills the full potion panel's title, duration and create labels with localized potion texts,
 * skipping any label left unassigned.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class PotionFullPanelLabels : PanelLabels {
		public Text potionTitle;
		public Text durationLabel;
		public Text createPotionLabel;
		/// <summary>
		/// Each label is set on its own, so one missing reference does not stop the others.
		/// </summary>
		public override void LoadLabels () {
			if(potionTitle != null){
				potionTitle.text = LanguajeManager.Instance.GetPotionText ("potion.full.panel.title");
			}
			if(durationLabel != null){
				durationLabel.text = LanguajeManager.Instance.GetPotionText ("potion.full.panel.duration");
			}
			if(createPotionLabel !=null){
				createPotionLabel.text = LanguajeManager.Instance.GetPotionText("potion.full.panel.create");
			}
		}
	}
}
