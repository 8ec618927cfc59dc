using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class TrebolYellow : Ingredient {
		/// <summary>
		/// Factor 50 falls in 35–74, so GetIngredientRarity returns VERY_COMMON. The id must be
		/// unique.
		/// </summary>
		public TrebolYellow() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.trebol.5");
			ingredienId = 42;
			ingredientRarityFactor = 50;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
