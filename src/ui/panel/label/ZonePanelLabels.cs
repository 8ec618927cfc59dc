/*
 * Sets the zone panel's unlocked caption from localized text; unlockedLabel must be assigned.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;
namespace com.garlator.ui.panel.label { 
	public class ZonePanelLabels : PanelLabels {
		public Text unlockedLabel;
		public override void LoadLabels () {
			unlockedLabel.text = LanguajeManager.Instance.GetText("zone.unlocked");
		}
	}
}
