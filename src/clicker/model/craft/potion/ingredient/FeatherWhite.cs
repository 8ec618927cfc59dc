/*
 * Ingredient id 15, used for equality and sprite lookup, with a localized name and factor 80,
 * which rates COMMON.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class FeatherWhite : Ingredient {
		
		public FeatherWhite() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.feather.6");
			ingredienId = 15;
			ingredientRarityFactor = 80;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
