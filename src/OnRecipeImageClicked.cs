namespace com.garlator
{
    /// <summary>
    /// The image of a recipe was clicked.
    /// </summary>
    public delegate void OnRecipeImageClicked(int recipeId);
}
