namespace com.garlator
{
    /// <summary>
    /// The add (craft) button of a recipe was clicked.
    /// </summary>
    public delegate void OnAddRecipeButtonClicked(int recipeId);
}
