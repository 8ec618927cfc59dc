using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class OreIron : Ingredient {
		/// <summary>
		/// Factor 80 falls in 75–100, so GetIngredientRarity returns COMMON. The id must be unique.
		/// </summary>
		public OreIron() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.ore.5");
			ingredienId = 29;
			ingredientRarityFactor = 80;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
