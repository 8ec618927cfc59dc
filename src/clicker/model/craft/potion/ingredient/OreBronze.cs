using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class OreBronze : Ingredient
    {
        /// <summary>
        /// Factor 85 falls in 75–100, so GetIngredientRarity returns COMMON. Ids must be unique
        /// because Equals compares ids.
        /// </summary>
        public OreBronze()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.ore.2");
            ingredienId = 26;
            ingredientRarityFactor = 85;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
