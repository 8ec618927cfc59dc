using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class OreBlue : Ingredient {

		/// <summary>
		/// Factor 25 falls in 11–34, so GetIngredientRarity returns UNCOMMON. The id must be
		/// unique.
		/// </summary>
		public OreBlue() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.ore.1");
			ingredienId = 25;
			ingredientRarityFactor = 25;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
