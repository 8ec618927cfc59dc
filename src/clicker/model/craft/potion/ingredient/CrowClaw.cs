/*
 * Ingredient id 8, used for equality and sprite lookup, with a localized name and factor 79, which
 * rates COMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class CrowClaw : Ingredient
    {
        public CrowClaw()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.5");
            ingredienId = 8;
            ingredientRarityFactor = 79;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
