namespace com.garlator
{
    /// <summary>
    /// The action button of a recipe was clicked.
    /// </summary>
    public delegate void OnRecipeActionButtonClicked(int recipeId);
}
