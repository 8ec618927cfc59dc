using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class MushroomGreen : Ingredient {

		/// <summary>
		/// Factor 80 falls in 75–100, so GetIngredientRarity returns COMMON. The id must be unique.
		/// </summary>
		public MushroomGreen() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.mushroom.3");
			ingredienId = 22;
			ingredientRarityFactor = 80;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
