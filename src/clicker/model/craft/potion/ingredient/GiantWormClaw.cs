/*
 * Ingredient id 17, used for equality and sprite lookup, with a localized name and factor 40,
 * which rates VERY_COMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class GiantWormClaw : Ingredient
    {
        public GiantWormClaw()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.7");
            ingredienId = 17;
            ingredientRarityFactor = 40.0f;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
