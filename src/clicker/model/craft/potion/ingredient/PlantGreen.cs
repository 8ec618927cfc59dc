using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class PlantGreen : Ingredient
    {
        /// <summary>
        /// Factor 100 is the upper bound of 75–100, so GetIngredientRarity returns COMMON. Ids must
        /// be unique because Equals compares ids.
        /// </summary>
        public PlantGreen()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.plant.4");
            ingredienId = 34;
            ingredientRarityFactor = 100;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
