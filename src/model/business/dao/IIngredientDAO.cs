using com.garlator.model.manager.ingredient;

namespace com.garlator.model.business.dao
{
    public interface IIngredientDAO
    {
        /// <summary>
        /// No id: the ingredient manager is checked as a single record.
        /// </summary>
        IngredientManagerModel Load();
        void Update(IngredientManagerModel ingredientModel);
        int Insert(IngredientManagerModel ingredientModel);
    }
}
