/*
 * Ingredient id 3, used for equality and sprite lookup, with a localized name and factor 0.2,
 * which rates ULTRA_RARE.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class BloodEye : Ingredient {

		public BloodEye() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.eye.2");
			ingredienId = 3;
			ingredientRarityFactor = 0.2f;
		}
		
		public override double Price () {
			return 1;
		}
		
	}
}
