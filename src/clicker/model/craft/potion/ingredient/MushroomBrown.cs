using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	/// <summary>
	/// Factor 90 falls in 75–100, so GetIngredientRarity returns COMMON. The id must be unique.
	/// </summary>
	[Serializable]
	public class MushroomBrown : Ingredient {
		public MushroomBrown() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.mushroom.2");
			ingredienId = 21;
			ingredientRarityFactor = 90;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
