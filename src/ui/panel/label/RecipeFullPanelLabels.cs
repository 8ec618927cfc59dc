/*
 * Fills the four labels of the full recipe panel from localized recipe texts, setting each one
 * only if it is assigned.
 */
using UnityEngine;
using com.garlator.util.languaje;
using UnityEngine.UI;

namespace com.garlator.ui.panel.label { 
	public class RecipeFullPanelLabels : PanelLabels {
		public Text recipeTitle;
		public Text descriptionLabel;
		public Text recipesLabel;
		public Text viewIngredientsLabel;
		/// <summary>
		/// All keys share the recipe.shop prefix and are read through GetRecipeText, not the
		/// general GetText.
		/// </summary>
		public override void LoadLabels (){
			if(recipeTitle != null){
				recipeTitle.text = LanguajeManager.Instance.GetRecipeText ("recipe.shop.title");
			}
			if(descriptionLabel != null){
				descriptionLabel.text = LanguajeManager.Instance.GetRecipeText ("recipe.shop.description");
			}
			if(recipesLabel != null){
				recipesLabel.text = LanguajeManager.Instance.GetRecipeText ("recipe.shop.recipe");
			}
			if(viewIngredientsLabel !=null){
				viewIngredientsLabel.text = LanguajeManager.Instance.GetRecipeText("recipe.shop.view.ingredients");
			}
		}
	}
}
