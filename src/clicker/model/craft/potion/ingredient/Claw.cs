/*
 * Ingredient id 7, used for equality and sprite lookup, with a localized name and factor 0.01,
 * which rates LEGENDARY.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class Claw : Ingredient {

		public Claw() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.claw.4");
			ingredienId = 7;
			ingredientRarityFactor = 0.01f;
		}
		
		public override double Price () {
			return 1;
		}
		
	}
}
