using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class OreGreen : Ingredient {

		/// <summary>
		/// Factor 15 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be
		/// unique.
		/// </summary>
		public OreGreen() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.ore.4");
			ingredienId = 28;
			ingredientRarityFactor = 15;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
