using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class OreGold : Ingredient {

		/// <summary>
		/// Factor 50 falls in 35–74, so GetIngredientRarity returns VERY_COMMON. The id must be
		/// unique.
		/// </summary>
		public OreGold() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.ore.3");
			ingredienId = 27;
			ingredientRarityFactor = 50;
		}
		
		public override double Price () {
			return 1;
		}
		
	}
}
