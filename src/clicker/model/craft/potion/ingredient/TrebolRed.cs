using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class TrebolRed : Ingredient {
		
		/// <summary>
		/// Factor 5 falls in 2–10, so GetIngredientRarity returns RARE. The id must be unique.
		/// </summary>
		public TrebolRed() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.trebol.4");
			ingredienId = 41;
			ingredientRarityFactor = 5;
		}
		
		public override double Price() {
			return 1;
		}
	}
}
