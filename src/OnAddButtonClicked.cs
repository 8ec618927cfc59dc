namespace com.garlator
{
    /// <summary>
    /// The add (craft) button of a recipe panel was clicked.
    /// </summary>
    public delegate void OnAddButtonClicked(int recipeId);
}
