using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class TrebolGreen : Ingredient
    {
        /// <summary>
        /// Factor 50 falls in 35–74, so GetIngredientRarity returns VERY_COMMON. Ids must be unique
        /// because Equals compares ids.
        /// </summary>
        public TrebolGreen()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.trebol.2");
            ingredienId = 39;
            ingredientRarityFactor = 50;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
