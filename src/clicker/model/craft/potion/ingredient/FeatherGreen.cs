/*
 * Ingredient id 12, used for equality and sprite lookup, with a localized name and factor 85,
 * which rates COMMON; Price always returns 1.
 */
using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class FeatherGreen : Ingredient
    {
        public FeatherGreen()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.feather.3");
            ingredienId = 12;
            ingredientRarityFactor = 85;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
