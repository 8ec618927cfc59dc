/*
 * Sets the level, damage and owner labels of the full weapon panel from shared localized keys.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class WeaponFullPanelLabels : PanelLabels {
		public Text levelLabel;
		public Text damageLabel;
		public Text belongsToLabel;
		public override void LoadLabels () {
			if(levelLabel != null){
				levelLabel.text = LanguajeManager.Instance.GetText ("commons.level.full");
			}
			// Uses Unity's implicit bool on Object, which is false for null and also for destroyed
			// objects, unlike the plain null test above.
			if(damageLabel){
				damageLabel.text = LanguajeManager.Instance.GetText ("commons.damage.full");
			}
			if(belongsToLabel){
				belongsToLabel.text = LanguajeManager.Instance.GetText("miniheroe.panel.full.belongs");
			}
		}
	}
}
