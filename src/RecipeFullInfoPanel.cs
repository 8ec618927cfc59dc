/*
 * Shows a recipe popup with the potion the recipe makes, the potion's stats and stock, and a grid
 * of the required ingredients in an EnhancedScroller. UpdateInfoPanel stores the recipe, rebuilds
 * an IngredientPair list and reloads the scroller. The scroller then calls back GetNumberOfCells
 * and GetCellView, where each cell is a row of numberOfCellsPerRow ingredients. The craft button
 * is interactable only when IngredientManager reports enough ingredients. After the craft callback
 * runs, the panel redraws so that counts and the button reflect the new stock.
 */
using EnhancedUI.EnhancedScroller;
using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.model.craft.potion.ingredient;
using EnhancedUI;
using UnityEngine;
using com.garlator.clicker.model.craft.recipe;
using System.Collections.Generic;
using UnityEngine.UI;
using com.garlator.model.manager.ingredient;
using com.garlator.model.manager.potion;
using com.garlator.util.languaje;
using com.garlator.ui;

namespace com.garlator
{
	public class RecipeFullInfoPanel : MonoBehaviour , IEnhancedScrollerDelegate , IPopup
	{
		public GameObject thePanel;
		public Text title;
		public Text potionName;
		public Image potionImage;
		public Text potionDescription;
		public Text potionDurationLabel;
		public Text potionDurationValue;
		public Text potionFactorText;
		public Text potionCountText;
		public Button craftPotionButton;
		public Text craftPotionButtonLabel;
		/// <summary>
		/// This list is reused across recipes: LoadItems clears it rather than allocating a new
		/// one.
		/// </summary>
		private SmallList<IngredientPair> data;
		public EnhancedScrollerCellView cellViewPrefab;
		public int numberOfCellsPerRow = 2;
		public EnhancedScroller scroller;
		public float cellViewSize;
		private Recipe recipe;
		private Potion potion;
		public OnBuildPotionButtonClicked onBuildPotion;

		// Use this for initialization
		void Start ()
		{
			// The delegate must be set before any ReloadData, because the scroller asks this
			// object for cell counts and views.
			scroller.Delegate = this;
			HidePanel();
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}

		public void UpdateInfoPanel(Recipe aRecipe)
		{
			recipe = aRecipe;
			potion = aRecipe.GetPotion();
		
			// The ingredient list and scroller are rebuilt only when a recipe is present.
			if (recipe != null)
			{
				// load ingredients for this recipe.
				LoadItems(aRecipe);
				// refresh display.
				UpdateList();
			}

			if (potion != null)
			{
				if (potionName != null)
				{
					potionName.text = potion.PotionName;
				}
				
				if (potionDescription != null)
				{
					potionDescription.text = potion.PotionDescription;
				}
				
				if (potionFactorText != null)
				{
					// FactorValue is a fraction; for example, 0.15 gives "+15% to " followed by
					// the localized factor-type label.
					potionFactorText.text = string.Format("+{0}% to {1}", (aRecipe.FactorValue * 100f) ,GetRecipeFactorTypeLabel(aRecipe) );
				}
				
				if (potionDurationValue != null)
				{
					potionDurationValue.text = string.Format("{0}s", potion.PotionDuration);
				}
				
				if (potionImage != null)
				{
					potionImage.sprite = potion.PotionSprite;
				}
				
				if (potionCountText != null)
				{
					potionCountText.text = CurrencyHelper.instance.ConvertCurrency(PotionManager.Instance.GetPotionCount(potion) , false);
				}
			}

			craftPotionButton.interactable = IngredientManager.Instance.HasTheIngredientsForRecipe(recipe);
		}

		private string GetRecipeFactorTypeLabel(Recipe aRecipe)
		{
			string label = string.Empty;
			
			// If the localized lookup throws, the label falls back to an empty string.
			try
			{
				if (aRecipe != null)
				{
					label = LanguajeManager.Instance.GetRecipeText(aRecipe.FactorType.ToString());
				}
			}
			catch (System.Exception)
			{
			}
			
			return label;
		}

		private void LoadItems(Recipe aRecipe)
		{
			List<Ingredient> ingredients = aRecipe.GetIngredients();
			if (data == null)
			{
				data = new SmallList<IngredientPair>();
			}
			else
			{
				data.Clear();
			}
			
			if (ingredients != null)
			{
				int ingredientsSize = ingredients.Count;
				for (int i = 0; i < ingredientsSize; i++)
				{
					// Each pair holds the ingredient, the amount the recipe needs, and the amount
					// the player currently owns.
					data.Add(new IngredientPair(ingredients[i] , aRecipe.GetIngredientAmount(ingredients[i]) , IngredientManager.Instance.GetIngredientCount(ingredients[i])));
				}
			}
		}

		public void UpdateList()
		{
			scroller.ReloadData();
		}

		public void ShowPanel()
		{
			thePanel.SetActive(true);
			PopupManager.Instance.AddPopup(this);
			// Refreshes the visible cells so owned counts are current when the popup reopens.
			RefreshViewedCells();
		}

		public void HidePanel()
		{
			thePanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}

		private void RefreshViewedCells()
		{
			if (scroller != null)
			{
				scroller.RefreshActiveCellViews();
			}
		}
		
		public int GetNumberOfCells (EnhancedScroller scroller )
		{
			if (data != null)
			{
				// The row count is rounded up; for example, 5 ingredients at 2 per row gives 3
				// rows.
				return Mathf.CeilToInt((float)data.Count / (float)numberOfCellsPerRow);
			}
			
			return 0;
		}
		
		public float GetCellViewSize (EnhancedScroller scroller , int dataIndex)
		{
			if (cellViewSize <= 0)
			{
				// A non-positive or unset size falls back to 250.
				return 250;
			}
			return cellViewSize;
		}
		
		public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller , int dataIndex , int cellIndex)
		{
			IngredientRowInfoPanel recipeList = scroller.GetCellView(cellViewPrefab) as IngredientRowInfoPanel;
			// The recycled view is filled only when the pair at dataIndex exists and is not empty;
			// otherwise it is returned without new data.
			if (dataIndex >=  0 && dataIndex < data.Count && ! data[dataIndex].IsEmpty())
			{
				recipeList.name = string.Format("Cell {0}" , dataIndex);
				// The row's first item is the row index times the items per row; for example, row
				// 1 at 2 per row starts at item 2.
				recipeList.SetData(ref data, dataIndex * numberOfCellsPerRow);
			}
			return recipeList;
		}

		#region IPopup implementation

		public void OnHidePopup ()
		{
			HidePanel();
		}

		#endregion

		public void BuildPotionButtonClicked()
		{
			if (onBuildPotion != null)
			{
				// The callback runs first, so the redraw that follows reads the counts it changed.
				onBuildPotion(recipe);
			}
			UpdateInfoPanel(recipe);
		}
	}
}
