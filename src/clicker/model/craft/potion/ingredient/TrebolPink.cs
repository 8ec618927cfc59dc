using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class TrebolPink : Ingredient {
		
		/// <summary>
		/// Factor 20 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be
		/// unique.
		/// </summary>
		public TrebolPink() {
			ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.trebol.3");
			ingredienId = 40;
			ingredientRarityFactor = 20;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
