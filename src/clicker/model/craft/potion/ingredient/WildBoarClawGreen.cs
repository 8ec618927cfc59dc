using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class WildBoarClawGreen : Ingredient
    {
        /// <summary>
        /// Factor 100 is the upper bound of 75–100, so GetIngredientRarity returns COMMON. Ids must
        /// be unique because Equals compares ids.
        /// </summary>
        public WildBoarClawGreen()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.9");
            ingredienId = 43;
            ingredientRarityFactor = 100;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
