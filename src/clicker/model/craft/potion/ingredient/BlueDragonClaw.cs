/*
 * Ingredient id 4, used for equality and sprite lookup, with a localized name and factor 0.001,
 * which rates LEGENDARY; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class BlueDragonClaw : Ingredient
    {
        public BlueDragonClaw()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.2");
            ingredienId = 4;
            ingredientRarityFactor = 0.001f;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
