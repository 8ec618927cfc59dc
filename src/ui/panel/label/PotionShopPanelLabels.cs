/*
 * Sets the potion shop's recipe and ingredient labels from localized potion texts, skipping
 * unassigned labels.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class PotionShopPanelLabels : PanelLabels {
		public Text showRecipesLabel;
		public Text showIngredentsLabel;
		/// <summary>
		/// Both keys are read through GetPotionText, not the general GetText.
		/// </summary>
		public override void LoadLabels () {
			if(showRecipesLabel != null){
				showRecipesLabel.text = LanguajeManager.Instance.GetPotionText ("potion.shop.panel.recipe");
			}
			if(showIngredentsLabel !=null){
				showIngredentsLabel.text = LanguajeManager.Instance.GetPotionText("potion.shop.panel.ingredient");
			}
		}
	}
}
