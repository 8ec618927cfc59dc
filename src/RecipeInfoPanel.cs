/*
 * Shows one recipe tile in a grid: its localized name, sprite, owned potion count, lock and new
 * icons, and its unlock criteria when locked. The Data setter only stores the recipe, so a caller
 * must follow it with UpdateInfoPanel, as the recipe row does. The tile is hidden and shown by
 * switching its CanvasGroup alpha, and null data hides it. The action and add buttons pass the
 * recipe id to delegates, and the add button also redraws the tile.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.clicker.model.craft.recipe;
using com.garlator.util.languaje;
using com.garlator.model.manager.potion;
using com.garlator.model.manager.ingredient;

namespace com.garlator
{
	public class RecipeInfoPanel : MonoBehaviour
	{
		public Text recipeNameText;
		public Text countText;
		public Text recipeUnlocCriteriaText;
		public Image recipeImage;
		public Image newIcon;
		public Image lockIcon;
		public Button recipeActionButton;
		public Button addPotionButton;
		private CanvasGroup panelCanvas;
		public GameObject attributePanel;

		private int recipeId;
		private bool isUnlocked;
		
		
		private Recipe recipeData;
		public OnRecipeActionButtonClicked actionButtonClicked;
		public OnAddButtonClicked addButtonClicked;


		// Use this for initialization
		void Awake()
		{
			// Without a CanvasGroup on this object, ShowPanel and HidePanel do nothing and the
			// tile stays visible.
			panelCanvas = GetComponent<CanvasGroup>();
		}
		
		// Use this for initialization
		void Start ()
		{
		
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		
		public void UpdateInfoPanel()
		{
			if (recipeData != null)
			{
				ShowPanel();
				if (recipeNameText != null)
				{
					recipeNameText.text = GetRecipeName();
				}

				if (recipeImage != null)
				{
					recipeImage.sprite = recipeData.RecipeSprite;
				}

				// An unlocked recipe enables the action button, hides the lock and criteria, and
				// shows the new icon only for new recipes; a locked recipe does the reverse and
				// always hides the new icon.
				if (recipeData.RecipeUnlocked)
				{
					recipeActionButton.interactable = true;
					HideIcon(lockIcon);
					if (recipeData.IsNewRecipe)
					{
						ShowIcon(newIcon);
					}
					else
					{
						HideIcon(newIcon);
					}
					recipeUnlocCriteriaText.text = string.Empty;
					attributePanel.gameObject.SetActive(false);
				}
				else
				{
					recipeActionButton.interactable = false;
					ShowIcon(lockIcon);
					HideIcon(newIcon);
					recipeUnlocCriteriaText.text = GetRecipeUnlockCriteria();
					attributePanel.gameObject.SetActive(true);
				}
	
				if (countText != null)
				{
					countText.text = CurrencyHelper.instance.ConvertCurrency(PotionManager.Instance.GetPotionCount(recipeData) , false);
				}

				// Adding a potion needs both an unlocked recipe and enough ingredients.
				addPotionButton.interactable = recipeData.RecipeUnlocked && IngredientManager.Instance.HasTheIngredientsForRecipe(recipeData);
		
			}
			else
			{
				HidePanel();
			}
		}
		
		private string GetRecipeName()
		{
			string name = string.Empty;
			
			// A failed localization lookup yields an empty name instead of throwing.
			try
			{
				if (recipeData != null)
				{
					name = LanguajeManager.Instance.GetRecipeText(recipeData.RecipeName);
				}
			}
			catch (System.Exception)
			{
			}
			
			return name;
		}

		private string GetRecipeUnlockCriteria()
		{
			string unlockCriteria = string.Empty;
			
			try
			{
				if (recipeData != null)
				{
					// The localized template receives UnlockCriteriaValue as its first argument;
					// any exception leaves the text empty.
					unlockCriteria = string.Format(LanguajeManager.Instance.GetRecipeText("recipe.unlock.criteria") , recipeData.UnlockCriteriaValue);
				}
			}
			catch (System.Exception)
			{
			}
			
			return unlockCriteria;
		}

		
		public void ShowIcon(Image icon)
		{
			if (icon != null)
			{
				icon.enabled = true;
			}
		}
		
		public void HideIcon(Image icon)
		{
			if (icon != null)
			{
				icon.enabled = false;
			}
		}
		
		public Recipe Data
		{
			get{return this.recipeData;}
			set
			{
				this.recipeData = value;
			}
		}

		public void ShowPanel()
		{
			// The alpha only flips between exactly 0 and 1; any in-between value is left
			// untouched.
			if (panelCanvas != null && panelCanvas.alpha == 0)
			{
				panelCanvas.alpha = 1;
			}
		}
		
		public void HidePanel()
		{
			if (panelCanvas != null && panelCanvas.alpha == 1)
			{
				panelCanvas.alpha = 0;
			}
		}
		
		
		public void OnActionButtonClick()
		{
			if (recipeData == null)
			{
				return;
			}

			if (actionButtonClicked != null)
			{
				actionButtonClicked(recipeData.RecipeId);
			}
			
			// Only the icon is hidden here; IsNewRecipe is not changed by this code, so a later
			// redraw shows the icon again unless something else clears that flag.
			HideIcon(newIcon);

		}

		
		public void OnAddButtonClick()
		{
			if (recipeData == null)
			{
				return;
			}
			
			if (addButtonClicked != null)
			{
				addButtonClicked(recipeData.RecipeId);
			}

			HideIcon(newIcon);
			// Redraws after the callback so the potion count and the add button reflect what the
			// handler did.
			UpdateInfoPanel();
		}
	}
}
