/*
 * Ingredient id 11, used for equality and sprite lookup, with a localized name and factor 30,
 * which rates UNCOMMON.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class FeatherBlue : Ingredient {
		
		public FeatherBlue() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.feather.2");
			ingredienId = 11;
			ingredientRarityFactor = 30;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
