using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using com.garlator.clicker.tutorial;
using com.garlator.model.helper;
using com.garlator.model.upgrade;
using com.garlator.model.player;
using com.garlator.model.bank;
using com.garlator.model.shop.bank;
using com.garlator.utils.logger;
using com.garlator.util.languaje;

namespace com.garlator.model.shop {
	/// <summary>
	/// Helper shop. Helper items are instantiated as child objects, while the scroller lists only
	/// the diamond bank items.
	/// </summary>
	public class HelperFixedShop : FixedShop, IEnhancedScrollerDelegate {

		public Text totalDiamondsText;

		/// <summary>
		/// TRUE: si ya se le mostró el tutorial
		/// FALSE: si aún no se ha mostrado
		/// </summary>
		private bool tutorialViewed;

		private List<BankItem> data;
		public EnhancedScrollerCellView cellViewPrefab;
		public EnhancedScroller scroller;
		
		public void Init() {
			itemsPerPage = ITEMS_PER_PAGE_DEFAULT;
			LoadItems();
			HideAlertIcon();

			if(ScreenHelperManager.Instance != null){
				tutorialViewed = ScreenHelperManager.Instance.HelperShopTutorialViewed();
			}else{
				// Without a ScreenHelperManager the tutorial counts as seen, so ShowShop never
				// calls into the missing instance.
				tutorialViewed = true;
			}
		}

		void Start() {
			scroller.Delegate = this;
		}
		
		void Update () {
			UpdateHUD();
		}

		//Actualiza valores HUD
		private void UpdateHUD () {
			if(totalDiamondsText != null) {
				try {
					totalDiamondsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetJewels(), false);
				}catch (System.Exception) {
					totalDiamondsText.text = string.Empty;
				}
			}
		}

		public override void LoadItems() {
			// items is appended to, so items[i] pairs with HelperList[i] only while items starts
			// out empty.
			data = new List<BankItem>();
			if(helperManager != null) {
				for (int i = 0; i < helperManager.GetHelperCount(); i++) {
					GameObject item = CreateItemShop();
					items.Add(item);
					helperManager.HelperList[i].ShopInfoPanel = items[i].GetComponent<ShopItemInfoPanel>();
				}
			}
			LoadBankItemList();
			// Bank items come after the helpers, so their index starts after the last helper.
			startBankItemIndex = helperManager.GetHelperCount();
			if(diamondBankItemList != null && diamondBankItemList.Count > 0) {
				for (int j = 0; j < diamondBankItemList.Count; j++) {
					data.Add(diamondBankItemList[j]);
				}
			}

			scroller.ReloadData();
		}
		
		private GameObject CreateItemShop() {
			GameObject itemShop = (GameObject) Instantiate(itemPrefab);
			itemShop.transform.SetParent(itemsContainer);
			itemShop.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			return itemShop;
		}

		public override void UpdateItemList() {
			if(helperManager != null) {
				helperManager.UpdateHelpersInfoPanel();
			}
		}

		public override void ShowShop() {
			UpdateItemList();
			scroller.ReloadData();
			UpdateHUD();
			shopPanel.SetActive(true);
			
			if(!tutorialViewed) {
				ScreenHelperManager.Instance.ShowHelperShop();
				tutorialViewed = true;
			}
		}
		
		public override void HideShop() {
			shopPanel.SetActive(false);
		}

		public void ActionButtonClicked(int itemID) {
			LoggerUtils.Instance.LogDebug(string.Format("HelperFixedShop::ActionButtonClicked({0})", itemID));

			if(SoundManager.instance != null) {
				SoundManager.instance.PlayLevelUpSFX();
			}

			// Helper IDs are checked first, so an ID that matches both a helper and a bank item is
			// treated as a helper.
			Helper helper = helperManager.GetHelperById(itemID);
			// Es un HELPER
			if(helper != null) {
				if(helper.HelperValue() <= 0) {
					return;
				}
				// Owned helpers are used before jewels. The return keeps a stocked helper from
				// also costing jewels.
				if(helperManager.HasHelpersLeft(helper)) {
					if(helperManager.CanUseHelper(helper)) {
						helperManager.RemoveHelperCount(helper);
						helper.UseHelper();
					} else {
						if(MessageTextPoolerScript.instance != null) {
							MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.cant.use.helper"));
						}
					}
					return;
				}
				if(helper.HelperValue() <= Player.instance.GetJewels()) {
					if(helperManager.CanUseHelper(helper)) {
						Player.instance.RemoveJewels(helper.HelperValue());
						// A negative amount plays the jewel-loss animation.
						ShowCurrencyAnimation(helper.HelperValue() * -1);
						helper.UseHelper();
					} else {
						if(MessageTextPoolerScript.instance != null) {							
							MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.cant.use.helper"));
						}
					}
				} else {
					ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("message.no.diamonds"));
				}
				return;
			// No es un HELPER, es un DiamondBankItem
			} else {
				BankItem bankItem = DiamondBankScript.FindItemById(itemID);
				if(bankItem != null) {
					DiamondBankScript.OnDiamondBankItemClicked(bankItem.BankItemID);
				}
			}
		}

		public int GetNumberOfCells(EnhancedScroller scroller) {
			if(data != null) {
				return data.Count;
			}
			return 0;
		}
		
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
			return 35f;
		}
		
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
			ShopItemInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as ShopItemInfoPanel;
			cellView.name = "Cell " + dataIndex.ToString();
			// Cells are recycled, so the callback and the contents are reassigned on every
			// request.
			cellView.bankItemActionButtonClicked = ActionButtonClicked;
			cellView.UpdateShopItem(data[dataIndex]);
			return cellView;
		}
		
	}
}
