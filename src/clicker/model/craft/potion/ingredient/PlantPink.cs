using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class PlantPink : Ingredient {
		
		/// <summary>
		/// Factor 25 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be
		/// unique.
		/// </summary>
		public PlantPink() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.plant.5");
			ingredienId = 35;
			ingredientRarityFactor = 25;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
