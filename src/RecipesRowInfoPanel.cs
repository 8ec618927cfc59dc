/*
 * Acts as a scroller row of recipe tiles. SetData gives each tile its recipe, or null past the end
 * of the list, and wires the tile's clicks to this row. It redraws each tile straight away,
 * because the tile's Data setter does not. Clicks are relayed to the row's own delegates.
 */
using EnhancedUI.EnhancedScroller;
using com.garlator.clicker.model.craft.recipe;
using EnhancedUI;
using com.garlator.clicker.model.craft.potion;

namespace com.garlator
{
	public class RecipesRowInfoPanel : EnhancedScrollerCellView
	{
		public RecipeInfoPanel[] recipes;
		public OnRecipeImageClicked onImageButtonClicked;
		public OnAddRecipeButtonClicked onAddButtonClicked;
		
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		public override void RefreshCellView ()
		{
			for(int i = 0; i < recipes.Length; i++)
			{
				recipes[i].UpdateInfoPanel();
			}
		}

		public void SetData(ref SmallList<Recipe> data, int startingIndex)
		{
			for (int i = 0; i < recipes.Length; i++)
			{
				// For example, with 5 recipes, 2 tiles per row and startingIndex 4, the second
				// tile gets null and hides itself.
				recipes[i].Data = ((startingIndex + i >= data.Count) ? null : data[startingIndex + i]);
				recipes[i].actionButtonClicked = OnActionButtonClicked;
				recipes[i].addButtonClicked = OnAddButtonClicked;
				recipes[i].UpdateInfoPanel();
			}
		}

		/// <summary>
		/// The tile's action button is reported through onImageButtonClicked.
		/// </summary>
		public void OnActionButtonClicked(int itemId)
		{
			if (onImageButtonClicked != null)
			{
				onImageButtonClicked(itemId);
			}
		}

		public void OnAddButtonClicked(int itemId)
		{
			if (onAddButtonClicked != null)
			{
				onAddButtonClicked(itemId);
			}
		}
	}
}
