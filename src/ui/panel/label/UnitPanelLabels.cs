/*
 * Fills the units panel title and subtitle, and the gold, diamond, bronze and silver currency
 * labels, with localized text from the general GetText lookup.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class UnitPanelLabels : PanelLabels {
		public Text unitsTitle;
		public Text unitsSubTitle;
		public Text goldCoinLabel;
		public Text diamondLabel;
		public Text bronzeCoinLabel;
		public Text silverCoinLabel;
		/// <summary>
		/// Every label is optional: an unassigned one is skipped and the rest are still set, so a
		/// panel that wires only some of these fields still gets those labels filled.
		/// </summary>
		public override void LoadLabels () {
			if(unitsTitle != null){
				unitsTitle.text = LanguajeManager.Instance.GetText ("units.panel.title");
			}
			if(unitsSubTitle != null){
				unitsSubTitle.text = LanguajeManager.Instance.GetText ("units.panel.subtitle");
			}
			if(goldCoinLabel != null){
				goldCoinLabel.text = LanguajeManager.Instance.GetText("units.panel.gold");
			}
			if(diamondLabel !=null){
				diamondLabel.text = LanguajeManager.Instance.GetText("units.panel.diamond");
			}
			if(bronzeCoinLabel != null){
				bronzeCoinLabel.text = LanguajeManager.Instance.GetText ("units.panel.bronze");
			}
			if(silverCoinLabel != null){
				silverCoinLabel.text = LanguajeManager.Instance.GetText ("units.panel.silver");
			}
		}
	}
}
