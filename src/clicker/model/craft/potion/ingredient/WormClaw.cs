using System;
using com.garlator.util.languaje;
namespace com.garlator.clicker.model.craft.potion.ingredient {
	[Serializable]
	public class WormClaw : Ingredient {

		/// <summary>
		/// Factor 55 falls in 35–74, so GetIngredientRarity returns VERY_COMMON. The id must be
		/// unique.
		/// </summary>
		public WormClaw() {
			ingredientName = LanguajeManager.Instance.GetIngredientText ("ingredient.claw.11");
			ingredienId = 45;
			ingredientRarityFactor = 55;
		}
		
		public override double Price () {
			return 1;
		}
	}
}
