using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class PlantBlack : Ingredient {

		/// <summary>
		/// Factor 5 falls in 2–10, so GetIngredientRarity returns RARE. The id must be unique.
		/// </summary>
		public PlantBlack() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.plant.1");
			ingredienId = 31;
			ingredientRarityFactor = 5;
		}
		
		public override double Price () {
			return 1;
		}
		
	}
}
