using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class OreSilver : Ingredient {

		/// <summary>
		/// Factor 85 falls in 75–100, so GetIngredientRarity returns COMMON. The id must be unique.
		/// </summary>
		public OreSilver() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.ore.6");
			ingredienId = 30;
			ingredientRarityFactor = 85;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
