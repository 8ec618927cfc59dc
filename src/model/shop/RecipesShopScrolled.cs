/*
 * Lists the crafting recipes from RecipesManager in an EnhancedScroller. Each scroller row is a
 * RecipesRowInfoPanel holding up to numberOfCellsPerRow recipes. Tapping a recipe image opens
 * RecipeFullInfoPanel and marks the recipe as viewed. The add button and the panel's build
 * callback both craft through RecipesManager.CraftAPotion and differ only in the flag they pass.
 */
using com.garlator.clicker.model.craft.recipe;
using com.garlator.model.manager.recipes;
using com.garlator.ui;

using EnhancedUI;
using EnhancedUI.EnhancedScroller;

using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop {
	public class RecipesShopScrolled : ScrolledShop, IEnhancedScrollerDelegate {
		/// <summary>
		/// Recipes per scroller row; it must be positive, since the row count divides by it and the
		/// row start index multiplies by it.
		/// </summary>
		public int numberOfCellsPerRow = 2;
		public Text title;
		public Text description;
		SmallList<Recipe> data;
		public EnhancedScrollerCellView cellViewPrefab;
		public EnhancedScroller scroller;
		public RecipeFullInfoPanel recipeFullInfoPanel;
		public IngredientShopScrolled ingredientsShop;
		
		void Start() {
			scroller.Delegate = this;
			
			HideNewIcon();
		}
		
		void Update() {
			
		}
		
		public void Init(double coins) {
			LoadItems();
			UpdateItemList();
			
			if (recipeFullInfoPanel != null) {
				// Hooks the detail panel's build action to OnBuildPotion, so crafting from the
				// panel also refreshes the visible rows.
				recipeFullInfoPanel.onBuildPotion = OnBuildPotion;
			}
			
			HideShop();
		}
		
		private void RefreshViewedCells() {
			if(scroller != null) {
				scroller.RefreshActiveCellViews();
			}
		}
		
		public override void UpdateItemList() {
			if(scroller != null) {
				scroller.ReloadData();
			}
		}
		
		public override void LoadItems() {
			// A snapshot of RecipesManager.Instance.Recipes taken at load time; recipes added
			// later appear only after LoadItems runs again.
			data = new SmallList<Recipe>();
			for (int i = 0; i < RecipesManager.Instance.Recipes.Count; i++) {
				data.Add(RecipesManager.Instance.Recipes[i]);
			}
		}
		
		public override void RestartShop() {
			if (scroller != null) {
				scroller.ReloadData();
			}
			HideShop();
		}
		
		public override void ShowShop() {
			// Opening reloads the scroller but does not move the camera down, unlike the player
			// and potion shops.
			shopPanel.SetActive(true);
			PopupManager.Instance.AddPopup(this);
			UpdateItemList();
		}
		
		public override void HideShop() {
			shopPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}
		
		public void ShowFullInfoPanel(Recipe aRecipe) {
			if (aRecipe != null && recipeFullInfoPanel != null) {
				recipeFullInfoPanel.UpdateInfoPanel(aRecipe);
				recipeFullInfoPanel.ShowPanel();
				// The recipe is marked as viewed only when both the recipe and the panel exist,
				// right after the panel is shown.
				RecipesManager.Instance.MarkRecipeAsViewed(aRecipe.RecipeId);
			}
		}
		
		#region IEnhancedScrollerDelegate implementation
        public int GetNumberOfCells (EnhancedScroller scroller)
        {
            if (data != null) {
				// The row count is the number of recipes divided by recipes per row, rounded up: 5
				// recipes at 2 per row give ceil(2.5) = 3 rows, and the last row holds one recipe.
				return Mathf.CeilToInt((float)data.Count / (float)numberOfCellsPerRow);
			}
			return 0;
        }
 
        public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
        {
			if (cellViewSize <= 0) {
				return 250f;
			}
            return cellViewSize;
        }
 
        public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
			RecipesRowInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as RecipesRowInfoPanel;

			// dataIndex is a row index here, checked against the recipe count. SetData receives
			// the row's first recipe index; for example, row 2 at 2 per row starts at recipe 4.
			if (dataIndex >= 0 && dataIndex < data.Count && data[dataIndex] != null) {
				cellView.name = string.Format("Cell {0}", dataIndex);
				cellView.SetData(ref data, dataIndex * numberOfCellsPerRow);
				cellView.onImageButtonClicked = OnImageButtonClicked;
				cellView.onAddButtonClicked = OnAddRecipeButtonClicked;				
			}
			
			return cellView;
        }
		#endregion	

		public void OnImageButtonClicked(int recipeId) {
			Recipe recipe = RecipesManager.Instance.GetRecipe(recipeId);
			if (recipe != null) {
				ShowFullInfoPanel(recipe);
			}
		}
		
		// In this case we must buy the ingredients as well
		public void OnAddRecipeButtonClicked(int recipeId) {
			Recipe recipe = RecipesManager.Instance.GetRecipe(recipeId);
			if (recipe != null) {
				RecipesManager.Instance.CraftAPotion(recipe, true);
			}
		}
		
		public void ShopIngredientShop() {
			if (ingredientsShop != null) {
				ingredientsShop.ShowShop();
			}
		}
		
		public void OnBuildPotion(Recipe aRecipe) {
			// Passes false, unlike the add button, and refreshes the visible rows so their
			// contents update in place.
			RecipesManager.Instance.CraftAPotion(aRecipe, false);
			RefreshViewedCells();
		}
	}
}
