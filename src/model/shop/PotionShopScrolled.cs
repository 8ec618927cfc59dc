/*
 * Shows the player's available potions in an EnhancedScroller list, with one row per PotionPair
 * taken from PotionManager and a label for the total potion count. Every ShowShop reloads the list
 * from PotionManager. A row's action button uses the potion and closes the shop only when that
 * succeeds. The shop also owns the new-recipe and new-ingredient alert icons that other code
 * switches on.
 */
using System.Collections.Generic;

using com.garlator.clicker.model.craft.potion;
using com.garlator.clicker.tutorial;
using com.garlator.model.manager.potion;
using com.garlator.model.manager.ingredient;
using com.garlator.ui;

using EnhancedUI.EnhancedScroller;

using UnityEngine;
using UnityEngine.UI;

namespace com.garlator.model.shop {
	public class PotionShopScrolled : ScrolledShop, IEnhancedScrollerDelegate {
		/// <summary>
		/// Refreshed from PotionManager.AvailablePotions on every UpdateItemList; while it is still
		/// null, the scroller gets zero rows.
		/// </summary>
		private List<PotionPair> potions = null;
		public EnhancedScrollerCellView cellViewPrefab;
		public EnhancedScroller scroller;
		public Text totalPotions;
		public Button showRecipesButton;
		public Button showIngredientsButton;
		
		public Image newRecipeIcon;
		public Image newIngredientIcon;
		
		private bool tutorialViewed = false;
		
		public void Init() {
			LoadItems();
			
			HideAlertIcon();
			HideIcon(newRecipeIcon);
			HideIcon(newIngredientIcon);
			
			if (ScreenHelperManager.Instance != null) {
				tutorialViewed = ScreenHelperManager.Instance.PotionShopTutorialViewed();
			} else {
				// Treating the tutorial as viewed when no ScreenHelperManager exists keeps
				// ShowShop from calling into a missing instance.
				tutorialViewed = true;
			}
			
			SetShopButtonCanvasGroup();
			
			HideShop();
		}
		
		void Start() {
			scroller.Delegate = this;
		}
		
		void Update() {
		}
		
		public override void LoadItems() {
			UpdateItemList();
		}
		
		public override void UpdateItemList() {
			potions = PotionManager.Instance.AvailablePotions;

			if (totalPotions != null) {
				totalPotions.text = CurrencyHelper.instance.ConvertCurrency(PotionManager.Instance.GetTotalPotionCount(), false);
			}

			scroller.ReloadData();
		}
		
		public override void ShowShop() {
			// Reloading on every open keeps the rows and the total in step with potions gained
			// while the shop was closed.
			LoadItems();
			shopPanel.SetActive(true);
			
			if (!tutorialViewed) {
				// We add the Ingredients for the first recipe
				try	{
					// Any exception here is caught and ignored, so the tutorial still opens and is
					// marked as viewed.
					IngredientManager.Instance.AddTheIngredientsForTheFirstRecipe();
				}catch (System.Exception){}
				ScreenHelperManager.Instance.ShowPotionShop();
				tutorialViewed = true;
			}
			PopupManager.Instance.AddPopup(this);
			MoveCameraDown();
			HideNewIcon();
		}
		
		public override void HideShop() {
			shopPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}
		
		public override void RestartShop() {
			
			if (scroller != null) {
				scroller.ReloadData();
			}
			HideShop();
		}
		
		#region IEnhancedScrollerDelegate implementation

        public int GetNumberOfCells (EnhancedScroller scroller)
        {
            if (potions != null) {
				return potions.Count;
			}
			return 0;
        }
 
        public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
        {
			if (cellViewSize <= 0) {
				// Falls back to 150 while cellViewSize holds its default of 0.
				return 150f;
			}
            return cellViewSize;
        }
 
        public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            ShopItemInfoPanel potionCellView = scroller.GetCellView(cellViewPrefab) as ShopItemInfoPanel;
            potionCellView.name = "Cell " + dataIndex.ToString();
			// Cells are recycled by the scroller, so the potion data and the callback are
			// reassigned on every request.
			potionCellView.PotionData = potions[dataIndex];
			potionCellView.potionItemActionButtonClicked = OnPotionActionButtonClicked;
			potionCellView.UpdateShopItem(potions[dataIndex]);
			return potionCellView;
        }		
		#endregion
		
		public void OnPotionActionButtonClicked(int potionId) {
			// The shop closes and the camera moves up only when UsePotion reports success; a
			// failed use leaves the shop open.
			if (PotionManager.Instance.UsePotion(potionId)) {
				HideShop();
				MoveCameraUp();
			}
		}
		
		public void ShowNewRecipesAlert() {
            // The shared alert icon is shown together with the specific one, but the two Hide
            // methods below clear only the specific icon; alertIcon stays on until HideAlertIcon
            // is called.
            ShowAlertIcon();
            ShowIcon(newRecipeIcon);
		}
		
		public void ShowNewIngredientsAlert() {
			ShowAlertIcon();
            ShowIcon(newIngredientIcon);
		}
		
		public void HideNewRecipesAlert() {
			HideIcon(newRecipeIcon);
		}
		
		public void HideNewIngredientsAlert() {
			HideIcon(newIngredientIcon);		
		}
	}
}
