using System;

namespace com.garlator.model.recipe
{
	/// <summary>
	/// Serialized form of a recipe: its persisted state (unlocked, new) and its content (name,
	/// unlock criteria and potion factor). The ids map to Recipe.RecipeUnlockCriteria and
	/// Recipe.RecipeFactorType.
	/// </summary>
	[Serializable]
	public class RecipeModel
	{
		public int recipeId;

		public string recipeName;

		public bool recipeUnlocked;

		public bool isNewRecipe;

		public int recipeUnlockCriteriaId;

		public int recipeUnlockCriteriaValue;

		public int recipeFactorTypeId;

		public float recipeFactorValue;

		public RecipeModel()
		{
		}
	}
}
