/*
 * Shows helpers and diamond bank offers together in one recycled scroll list, with this class
 * acting as the scroller's delegate. LoadItems fills a single list with helpers first and bank
 * items after them, and GetCellView tells the two apart by type when it binds a cell. Every frame
 * the jewel total, the visible cells and the bank info text are redrawn. Clicks on helper cells
 * either spend a stored helper charge or pay jewels, and clicks on bank cells are passed on to the
 * diamond bank.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using System;

using com.garlator.model.game;
using com.garlator.model.player;
using com.garlator.social.services.googleplay;
using com.garlator.ui;
using com.garlator.util.languaje;
using com.garlator.utils.logger;
using com.garlator.clicker.tutorial;
using com.garlator.model.shop.bank;
using com.garlator.model.helper;

namespace com.garlator.model.shop
{
    public class HelperShopScrolled : ScrolledShop, IEnhancedScrollerDelegate
	{
		public Text totalDiamondsText;
		public Text infoText;

		/// <summary>
		/// While false, the next ShowShop grants 100 jewels and plays the helper shop tutorial,
		/// then sets it to true.
		/// </summary>
		private bool tutorialViewed;

		/// <summary>
		/// Helpers occupy the first indices and bank items follow, and each index is also the
		/// scroller's data index.
		/// </summary>
		private List<GameEntity> data;

		// Cell prefab
		public EnhancedScrollerCellView cellViewPrefab;

		// the scroller
		public EnhancedScroller scroller;
		// Use this for initialization
		public void Init()
		{
			LoadItems();
			HideAlertIcon();
			if (ScreenHelperManager.Instance != null)
			{
				tutorialViewed = ScreenHelperManager.Instance.HelperShopTutorialViewed();
			}
			else
			{
				// Without a tutorial manager the tutorial counts as already seen, so ShowShop
				// neither grants jewels nor calls into the manager.
				tutorialViewed = true;
			}
			UpdateInfoPanel();
			SetShopButtonCanvasGroup();
		}

		private void Start()
		{
			scroller.Delegate = this;
		}

		private void Update()
		{
			UpdateHUD();
		}

		private void UpdateHUD()
		{
			if (totalDiamondsText != null)
			{
				try {
					// Any exception while formatting the player's jewels blanks the label instead
					// of breaking this frame's update.
					totalDiamondsText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.GetJewels(), false);
				} catch (Exception) {
					totalDiamondsText.text = string.Empty;
				}
			}
			// Because this runs every frame, the visible cells and the bank info text are redrawn
			// continuously.
			RefreshViewedItems();
		}

		public override void LoadItems()
		{
			data = new List<GameEntity>();
			int i = 0;

			// Add the helpers to the item list
			for (i = 0; i < helperManager.GetHelperCount(); i++)
			{
				data.Add (helperManager.HelperList [i]);
			}
			LoadBankItemList();
			// Marks where bank items begin in data; for example, with 4 helpers data[4] is the
			// first bank item.
			startBankItemIndex = helperManager.GetHelperCount();
			if(diamondBankItemList != null && diamondBankItemList.Count > 0) {
				for( i = 0; i < diamondBankItemList.Count; i++) {
					data.Add ( diamondBankItemList[i]);
				}
			}
			UpdateItemList();
		}

		public override void UpdateItemList()
		{
			scroller.ReloadData();
		}

		void UpdateInfoPanel() {
			// A factor of zero or below hides the text; otherwise a factor of 0.25 is passed to
			// the localized template as 25.
			if(DiamondBankScript.DiamondFactor <= 0)
			{
				infoText.text = string.Empty;
			} else {
				infoText.text = string.Format(LanguajeManager.Instance.GetText("bank.panel.information"),DiamondBankScript.DiamondFactor * 100 );
			}
		}

		private void RefreshViewedItems()
		{
			scroller.RefreshActiveCellViews();
			UpdateInfoPanel();
		}

		public override void ShowShop()
		{
			shopPanel.SetActive(true);
			if (!tutorialViewed)
			{
				// The 100 jewels are granted before the tutorial is shown, and the flag is then
				// set, so this happens only once until Init reads the flag again.
				Player.instance.AddJewels(100);
				ScreenHelperManager.Instance.ShowHelperShop();
				tutorialViewed = true;
			}
			PopupManager.Instance.AddPopup(this);
			MoveCameraDown();
		}

		public override void HideShop()
		{
			shopPanel.SetActive(false);
			PopupManager.Instance.RemovePopup(this);
		}

		public override void RestartShop()
		{
			if(scroller != null)
				scroller.ReloadData();
			HideShop();
		}

		public void OnDiamondItemActionButtonClicked(int itemID) {
			var item = DiamondBankScript.FindItemById(itemID);
			
			if(item != null) {
				DiamondBankScript.OnDiamondBankItemClicked(item.BankItemID);
			}			
			// Any failure in analytics logging is swallowed so that it cannot undo or interrupt
			// the bank click.
			try {
				GPAnalyticProxy.Instance.LogButtonPressed(string.Format("HelperShopBankItem_{0}", itemID ));
			}catch (Exception) {
				
			}
		}

		public void OnHelperItemActionButtonClicked(int itemID)
		{
			LoggerUtils.Instance.LogDebug(string.Format("HelperFixedShop::OnHelperItemActionButtonClicked({0})", itemID));
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayLevelUpSFX();
			}
			Helper helper = helperManager.GetHelperById(itemID);
			if (helper != null)
			{
				// A helper whose value is zero or below is refused outright, before stored charges
				// or jewels are considered.
				if (helper.HelperValue() <= 0)
				{
					if (MessageTextPoolerScript.instance != null)
					{
						MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.cant.use.helper"));
					}
					return;
				}
				// Stored helper charges are spent before jewels, and no jewels are charged while
				// any charges remain, even if the helper cannot be used now.
				if (helperManager.HasHelpersLeft(helper))
				{
					if (helperManager.CanUseHelper(helper))
					{
						helperManager.RemoveHelperCount(helper);
						helper.UseHelper();
					}
					else if (MessageTextPoolerScript.instance != null)
					{
						MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.cant.use.helper"));
					}
					return;
				}
				// Paying with jewels needs a jewel total of at least the helper's value; for
				// example, a value of 30 with 40 jewels leaves 10 after use.
				if (helper.HelperValue() <= Player.instance.GetJewels())
				{
					if (helperManager.CanUseHelper(helper))
					{
						Player.instance.RemoveJewels(helper.HelperValue());
						// The negated value makes the animation show a loss.
						ShowCurrencyAnimation(helper.HelperValue() * -1);
						helper.UseHelper();
					}
					else if (MessageTextPoolerScript.instance != null)
					{
						MessageTextPoolerScript.instance.ShowAlertMessage(LanguajeManager.Instance.GetText("message.cant.use.helper"));
					}
				}
				else
				{
					ShowBuyDiamondsPopup(LanguajeManager.Instance.GetText("message.no.diamonds"));
				}
			}
		}
		
		public int GetNumberOfCells(EnhancedScroller scroller) {
			if(data != null)
				return data.Count;
			return 0;
		}
		
		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex) {
			if(cellViewSize <= 0) {
				// A cell size of zero or below falls back to 75.
				return 75;
			}
			return cellViewSize;
		}
		
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex) {
			// first, we get a cell from the scroller by passing
			// a prefab. If the scroller finds one it can recycle it will do so, otherwise
			// it will create a new cell.
			ShopItemInfoPanel cellView = scroller.GetCellView(cellViewPrefab) as ShopItemInfoPanel;
			
			// set the name of the game object to the cell's data index.
			// this is optional, but it helps up debug the objects in 
			// the scene hierarchy.
			cellView.name = "Cell " + dataIndex.ToString();
			// Anything that is not a BankItem is cast to Helper, so data must hold only these two
			// kinds.
			if(data[dataIndex] is BankItem) {
				cellView.UpdateShopItem((BankItem)data[dataIndex]);
				cellView.BankData = (BankItem) data[dataIndex];
				cellView.HelperData = null;
				// Each recycled cell gets only the callback and data for its current kind, and the
				// other kind's are cleared, so a reused cell cannot fire the previous item's
				// handler.
				cellView.bankItemActionButtonClicked = new OnBankItemActionButtonClicked(OnDiamondItemActionButtonClicked);
				cellView.helperItemActionButtonClicked = null;
			} else {
				cellView.UpdateShopItem((Helper)data[dataIndex]);
				cellView.BankData = null;
				cellView.HelperData = (Helper)data[dataIndex];
				cellView.bankItemActionButtonClicked = null;
				cellView.helperItemActionButtonClicked = new OnHelperItemActionButtonClicked(this.OnHelperItemActionButtonClicked);
			}
			return cellView;
		}
	}	
}
