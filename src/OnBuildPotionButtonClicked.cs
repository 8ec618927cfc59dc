using com.garlator.clicker.model.craft.recipe;

namespace com.garlator
{
    /// <summary>
    /// The build potion button of the recipe panel was clicked.
    /// </summary>
    public delegate void OnBuildPotionButtonClicked(Recipe recipe);
}
