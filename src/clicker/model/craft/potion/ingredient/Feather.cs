/*
 * Ingredient id 10, used for equality and sprite lookup, with a localized name and factor 80,
 * which rates COMMON.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class Feather : Ingredient {

		public Feather() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.feather.1");
			ingredienId = 10;
			ingredientRarityFactor = 80;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
