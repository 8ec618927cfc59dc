/*
 * Declares persistence for RecipeModel: load by integer id, update, and an insert that returns an
 * int.
 */
using com.garlator.model.recipe;

namespace com.garlator.model.business.dao
{
    public interface IRecipeDAO
    {
        RecipeModel LoadRecipeById (int itemId);
		void Update (RecipeModel recipeModel);
		int Insert (RecipeModel recipeModel);
    }
}
