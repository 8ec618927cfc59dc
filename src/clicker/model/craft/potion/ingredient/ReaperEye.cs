using System;
using com.garlator.util.languaje;

namespace com.garlator.clicker.model.craft.potion.ingredient
{
    [Serializable]
    public class ReaperEye : Ingredient
    {
        /// <summary>
        /// Factor 0.8 falls in 0.1–1.9, so GetIngredientRarity returns ULTRA_RARE. Ids must be
        /// unique because Equals compares ids.
        /// </summary>
        public ReaperEye()
        {
            ingredientName = LanguajeManager.Instance.GetIngredientText("ingredient.eye.5");
            ingredienId = 36;
            ingredientRarityFactor = 0.8f;
        }

        public override double Price()
        {
            return 1;
        }
    }
}
