/*
 * Ingredient id 19, used for equality and sprite lookup, with a localized name and factor 2.5,
 * which rates RARE.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class GorgonEye : Ingredient {

		public GorgonEye() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.eye.4");
			ingredienId = 19;
			ingredientRarityFactor = 2.5f;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
