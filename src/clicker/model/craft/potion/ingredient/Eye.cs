/*
 * Ingredient id 9, used for equality and sprite lookup, with a localized name and factor 0.3,
 * which rates ULTRA_RARE.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class Eye : Ingredient {

		public Eye() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.eye.3");
			ingredienId = 9;
			ingredientRarityFactor = 0.3f;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
