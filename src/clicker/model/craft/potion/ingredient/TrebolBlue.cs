using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class TrebolBlue : Ingredient
    {
        /// <summary>
        /// Factor 10 is the upper bound of 2–10, so GetIngredientRarity returns RARE. Ids must be
        /// unique because Equals compares ids.
        /// </summary>
        public TrebolBlue()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.trebol.1");
            ingredienId = 38;
            ingredientRarityFactor = 10;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
