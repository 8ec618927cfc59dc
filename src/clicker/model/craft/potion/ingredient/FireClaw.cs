/*
 * Ingredient id 16, used for equality and sprite lookup, with a localized name and factor 15,
 * which rates UNCOMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class FireClaw : Ingredient
    {
        public FireClaw()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.claw.6");
            ingredienId = 16;
            ingredientRarityFactor = 15;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
