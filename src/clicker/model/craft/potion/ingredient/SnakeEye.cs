using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class SnakeEye : Ingredient {

		/// <summary>
		/// Factor 13 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be
		/// unique.
		/// </summary>
		public SnakeEye() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.eye.6");
			ingredienId = 37;
			ingredientRarityFactor = 13;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
