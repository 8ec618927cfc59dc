/*
 * Ingredient id 13, used for equality and sprite lookup, with a localized name and factor 70,
 * which rates VERY_COMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class FeatherPink : Ingredient
    {
        public FeatherPink()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.feather.4");
            ingredienId = 13;
            ingredientRarityFactor = 70;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
