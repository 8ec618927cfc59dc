using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class MushroomYellow : Ingredient {

		/// <summary>
		/// Factor 75 is the lower bound of 75–100, so GetIngredientRarity returns COMMON. The id
		/// must be unique.
		/// </summary>
		public MushroomYellow() {
			ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.mushroom.5");
			ingredienId = 24;
			ingredientRarityFactor = 75;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
