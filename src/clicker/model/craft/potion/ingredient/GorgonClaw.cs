/*
 * Ingredient id 18, used for equality and sprite lookup, with a localized name and factor 65,
 * which rates VERY_COMMON.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class GorgonClaw : Ingredient {
		public GorgonClaw() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.claw.8");
			ingredienId = 18;
			ingredientRarityFactor = 65;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
