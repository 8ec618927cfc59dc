using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	/// <summary>
	/// Factor 25 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be unique.
	/// </summary>
	[Serializable]
	public class MushroomBlue : Ingredient {
		public MushroomBlue() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.mushroom.1");
			ingredienId = 20;
			ingredientRarityFactor = 25;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
