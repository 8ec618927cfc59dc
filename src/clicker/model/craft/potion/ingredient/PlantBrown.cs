using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class PlantBrown : Ingredient {
		
		/// <summary>
		/// Factor 90 falls in 75–100, so GetIngredientRarity returns COMMON. The id must be unique.
		/// </summary>
		public PlantBrown() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.plant.3");
			ingredienId = 33;
			ingredientRarityFactor = 90;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
