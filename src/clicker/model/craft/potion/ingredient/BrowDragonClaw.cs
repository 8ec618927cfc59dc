/*
 * Ingredient id 6, used for equality and sprite lookup, with a localized name and factor 0.02,
 * which rates LEGENDARY.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class BrowDragonClaw : Ingredient {

		public BrowDragonClaw() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.claw.3");
			ingredienId = 6;
			ingredientRarityFactor = 0.02f;
		}
		
		public override double Price () {
			return 1;
		}
		
	}
}
