/*
 * Ingredient id 2, used for equality and sprite lookup, with a localized name and factor 5.5,
 * which rates RARE.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class BlobEye:Ingredient {
		public BlobEye() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.eye.1");
			ingredienId = 2;
			ingredientRarityFactor = 5.5f;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
