using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class PlantBlue : Ingredient {
		
		/// <summary>
		/// Factor 10 is the upper bound of 2–10, so GetIngredientRarity returns RARE. The id must
		/// be unique.
		/// </summary>
		public PlantBlue() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.plant.2");
			ingredienId = 32;
			ingredientRarityFactor = 10;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
