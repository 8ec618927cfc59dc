/*
 * Ingredient id 5, used for equality and sprite lookup, with a localized name and factor 100,
 * which rates COMMON.
 */
using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class Bone : Ingredient {

		public Bone() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.bone.1");
			ingredienId = 5;
			ingredientRarityFactor = 100;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
