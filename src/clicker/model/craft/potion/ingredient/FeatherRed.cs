/*
 * Ingredient id 14, used for equality and sprite lookup, with a localized name and factor 50,
 * which rates VERY_COMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class FeatherRed : Ingredient
    {
        public FeatherRed()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.feather.5");
            ingredienId = 14;
            ingredientRarityFactor = 50;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
