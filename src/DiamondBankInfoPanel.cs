/*
 * Shows the diamond bank as a popup with a scrollable list of bank items, the player's jewel count
 * and a bonus-factor line. ShowBankInfoPanel refreshes both texts, points items at the bank's item
 * list, reloads the scroller and opens the panel through PopupManager. The scroller uses this
 * object as its delegate: it asks for the cell count and builds each cell from items. Each cell's
 * click is routed back to OnActionButtonClick, which forwards it to the DiamondBankListener
 * assigned from outside and logs it to analytics.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using com.garlator.model.shop.bank;
using com.garlator.util.constants;
using com.garlator.util.languaje;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using com.garlator.social.services.googleplay;
using com.garlator.ui;

namespace com.garlator
{
    public class DiamondBankInfoPanel : MonoBehaviour, IEnhancedScrollerDelegate, IPopup, IShopButton
	{
		public GameObject infoPanel;

		public EnhancedScrollerCellView itemPrefab;
		public Transform itemsContainer;

		// DATA
		public List<BankItem> items;

		public EnhancedScroller scroller;

		public ConfirmationPopup confirmationPopup;

		public UnityEngine.UI.Text diamondCount;
        public UnityEngine.UI.Text factorValue;

        /// <summary>
        /// Receives item clicks; while it is null, a click only plays the sound and is logged.
        /// </summary>
        private IDiamondBank diamondBankListener;

        // ANIMATION
        public Animator currencyAnimator;

        void Start()
        {
            // As delegate, this object supplies the cell count, size and views whenever the
            // scroller reloads.
            scroller.Delegate = this;
        }

        #region initialization
        public void Init()
        {
            // An empty list makes GetNumberOfCells report zero until a bank is shown.
            items = new List<BankItem>();

            HideInfoPanel();
        }
		#endregion
		public void ShowBankInfoPanel(com.garlator.model.bank.DiamondBank theBank)
		{
			UpdateCurrencyText();
            UpdateFactorText(theBank.DiamondFactor);

            // Set before ReloadData so the scroller counts and builds cells from this bank's
            // items.
            items = theBank.DiamondBankItems;

            // Refresh Data
            scroller.ReloadData(0);

            UpdateBankInfoPanel(theBank);

            ShowInfoPanel();
		}

        /// <summary>
        /// Refreshes only the jewel count and factor texts and leaves the item list as it is.
        /// </summary>
        public void UpdateBankInfoPanel(com.garlator.model.bank.DiamondBank theBank)
        {
            UpdateCurrencyText();
            UpdateFactorText(theBank.DiamondFactor);
        }

		//-- SHOP Start -- Activate and Desactivate

		public void ShowInfoPanel()
		{
			if(infoPanel != null)
			{
                infoPanel.gameObject.SetActive(true);
                // Paired with RemovePopup in HideInfoPanel; OnHidePopup leads back to
                // HideInfoPanel.
                PopupManager.Instance.AddPopup(this);
			}
		}

		public void HideInfoPanel()
		{
			if(infoPanel != null)
			{
                infoPanel.gameObject.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
			}
		}
		//-- SHOP End. Activate and Desactivate
		//-- Update Texts Start

		public void UpdateCurrencyText()
		{
			if(diamondCount != null)
			{
				diamondCount.text = CurrencyHelper.instance.ConvertCurrency(model.player.Player.instance.GetJewels(), false);
			}
		}

        public void UpdateFactorText(double value)
        {
            // A factor of zero or below hides the line entirely.
            if (value <= 0)
            {
                factorValue.enabled = false;
            }
            else
            {
                if (!factorValue.isActiveAndEnabled)
                {
                    factorValue.enabled = true;
                }

                // The factor is scaled by 100 before formatting, so 0.25 reaches the localized
                // text as 25.
                factorValue.text = String.Format(LanguajeManager.Instance.GetText("bank.panel.information"), value * 100);
            }
        }
        //-- ActionButton Functions from PlayerShop - start
        public void OnActionButtonClick(int itemID)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlayButtonSFX();    
            }
            
            if (diamondBankListener != null)
            {
                diamondBankListener.OnDiamondBankItemClicked(itemID);
            }

            // Stats
            try{

				// The label carries the item id, e.g. "ShopBankItem_3". Any analytics exception is
				// swallowed, and because this runs after the listener call it cannot stop that
				// call.
				GPAnalyticProxy.Instance.LogButtonPressed(string.Format("ShopBankItem_{0}", itemID));
            }
            catch(Exception)
            {
            }
        }

        // UNUSED
        public void OnReviveButtonClick(int itemID)
        {
        }

        // UNUSED
        public void OnInfoButtonClick(int itemID)
        {
        }
        //-- ActionButton Functions from PlayerShop - start

        public IDiamondBank DiamondBankListener
        {
            get
            {
                return diamondBankListener;
            }
            set
            {
                diamondBankListener = value;
            }
        }

      
        //-- Update Texts End

        //-- ANIMATIONS

        public void ShowRewardClaimedAnimation(double rewardValue)
        {
            if (currencyAnimator != null) 
            {
                // The reward sound plays only when the animator is assigned, together with the
                // "Show" trigger.
                currencyAnimator.SetTrigger("Show");
                SoundManager.instance.PlayRewardPanelSFX();
            }
        }

        #region EnhancedScroller
        public int GetNumberOfCells (EnhancedScroller scroller)
        {
            // With no list yet, the scroller gets zero cells.
            if (items != null) {
                return items.Count;
            } 
            else
            {
                return 0;
            }
        }

        public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
        {
            // Every row has the same size of 35.
            return 35;
        }

        public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // itemPrefab must carry a ShopItemInfoPanel; otherwise the cast yields null and the
            // next line throws.
            ShopItemInfoPanel cellView = scroller.GetCellView (itemPrefab) as ShopItemInfoPanel;

            cellView.name = "Cell " + dataIndex.ToString ();

            // Reassigned on every call because the scroller may hand back a reused cell view.
            cellView.bankItemActionButtonClicked = OnActionButtonClick;

            // dataIndex stays below items.Count, the count this class reported to the scroller.
            cellView.UpdateShopItem(items[dataIndex]);

            return cellView;
        }
		#endregion
        #region IPopup

        public void OnHidePopup()
        {
            HideInfoPanel();
        }
        #endregion


	}
}
