using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class WildBoardClawRed : Ingredient
    {
        /// <summary>
        /// Factor 65 falls in 35–74, so GetIngredientRarity returns VERY_COMMON. Ids must be unique
        /// because Equals compares ids.
        /// </summary>
        public WildBoardClawRed()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.10");
            ingredienId = 44;
            ingredientRarityFactor = 65;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
