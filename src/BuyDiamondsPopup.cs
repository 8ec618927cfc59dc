/*
 * Shows a diamond-purchase popup that offers two bank items, a minimal buy and a best buy.
 * ShowMessage fills each button's info panel from its item, shows the player's jewel count, sets
 * the localized button labels, and registers the popup with PopupManager. The caller must set
 * MinimalBuyItem, BestBuyItem and PopupButtonListener before calling ShowMessage. A click passes
 * the chosen item's BankItemID to the IBuyConfirmationPopup listener, or -1 when that item is
 * unset, and then hides the popup. Hiding clears the listener, so it has to be assigned again
 * before each new showing.
 */
using UnityEngine;
using UnityEngine.UI;
using com.garlator.model.bank;
using com.garlator.model.shop.bank;
using com.garlator.model.player;
using com.garlator.util.languaje;
using com.garlator.ui;

namespace com.garlator
{
    public class BuyDiamondsPopup : MonoBehaviour, IPopup
    {
		//Texts
		public Text popupMessage;
		public Text minimalBuyButtonLabel;
		public Text besetBuyButtonLabel;

		//Buttons
		public Button popupMinimalBuyButton;
		public Button popupBestBuyButton;
		public Button popupCloseButton;
		public Button popupBackgrundButton;

		//panels
        public GameObject popup;

		//Image
        public Image popUpImage;

		//Listener
        private IBuyConfirmationPopup popupButtonListener;

		//current min & best items
        private BankItem minimalBuyItem;
		/// <summary>
		/// Both items are kept between showings until they are reassigned through their properties.
		/// </summary>
		private BankItem bestBuyItem;

		//item info panels
        private BuyDiamondButtonInfoPanel minimalBuyInfoPanel;
        /// <summary>
        /// Resolved on the first ShowMessage from components on the two buy buttons, then cached.
        /// </summary>
        private BuyDiamondButtonInfoPanel bestBuyInfoPanel;

        //Current Jewels
        public Text currentPlayerDiamondText;

        /// <summary>
        /// The order matters here: the panels are resolved before they are filled, and the labels
        /// are set before the popup is activated.
        /// </summary>
        public void ShowMessage(string messageToShow)
		{
            if (popupMessage != null)
			{
				popupMessage.text = messageToShow;
			}
            SetInfoPanels();
            // A panel is refreshed only when both its item and its panel exist; otherwise it keeps
            // whatever it last displayed.
            if(minimalBuyItem != null && minimalBuyInfoPanel != null)
            {
                minimalBuyInfoPanel.UpdateShopItem(minimalBuyItem);
            }

            if (bestBuyItem != null && bestBuyInfoPanel != null)
            {
                bestBuyInfoPanel.UpdateShopItem(bestBuyItem);
            }

            if(currentPlayerDiamondText != null)
            {
                // The jewel count is read fresh from Player.instance on every showing, so it
                // reflects purchases made since the last one.
                currentPlayerDiamondText.text = CurrencyHelper.instance.ConvertCurrency(Player.instance.Jewels, false);
            }

            UpdateLabels();
            ShowPopup();
		}

        private void ShowPopup()
        {
            if (popup != null)
            {
                popup.gameObject.SetActive(true);
                // The popup registers with PopupManager only when the popup object exists, which
                // lets the manager later dismiss it through OnHidePopup.
                PopupManager.Instance.AddPopup(this);
            }
        }
            
		public void HidePopup()
		{
			// The listener is cleared first, so a later click cannot reach a caller from an
			// earlier showing.
			popupButtonListener = null;
			if (popup != null)
			{
                popup.gameObject.SetActive(false);
                PopupManager.Instance.RemovePopup(this);
			}
		}

		public void OnMinimalBuyButtonClick()
		{
            if(popupButtonListener != null)
            {
				//We get the id from the bankItem
				//Then we are goin to send a callback to who called us 
                if (minimalBuyItem != null)
                {
					popupButtonListener.OnMinimalBuyButtonClick(minimalBuyItem.BankItemID);
                }
                else
                {
                    // With no item set, the listener still gets a callback and receives -1 as the
                    // ID.
                    popupButtonListener.OnMinimalBuyButtonClick(-1);    
                }

            }
            // The popup hides after every click, even when no listener is set.
            HidePopup();
		}

		public void OnBestBuyButtonClick()
		{
			if (popupButtonListener != null)
			{
				//We get the id from the bankItem
                //Then we are goin to send a callback to who called us 
                if (bestBuyItem != null)
                {
					popupButtonListener.OnBestBuyButtonClick(bestBuyItem.BankItemID);
                }
                else
                {
                    popupButtonListener.OnBestBuyButtonClick(-1);
                }

			}
			HidePopup();
		}

        public void OnCloseButtonClick()
		{
			if (popupButtonListener != null)
			{
				popupButtonListener.OnBuyCloseButtonClick();
			}
			HidePopup();
        }

        public IBuyConfirmationPopup PopupButtonListener 
		{
			get { 
                return popupButtonListener; 
            }
			set 
            { 
                popupButtonListener = value; 
            }
		}

		/// <summary>
		/// This only replaces the stored Image reference; it does not change any sprite on screen.
		/// </summary>
		public void SetImage(Image thePopupImage)
		{
            popUpImage = thePopupImage;
		}

		private void UpdateLabels()
		{
			minimalBuyButtonLabel.text = LanguajeManager.Instance.GetText("message.minimal.buy");
            besetBuyButtonLabel.text = LanguajeManager.Instance.GetText("message.best.buy");
		}

       	public BankItem MinimalBuyItem
		{
			get { 
                return minimalBuyItem; 
            }
			set 
            { 
                minimalBuyItem = value; 
            }
		}

		public BankItem BestBuyItem
		{
			get { 
                return bestBuyItem; 
            }
			set 
            { 
                bestBuyItem = value; 
            }
		}

		/// <summary>
		/// Each lookup needs its button field to be assigned. A button without a
		/// BuyDiamondButtonInfoPanel leaves its panel null, and the lookup is tried again on the
		/// next showing.
		/// </summary>
		private void SetInfoPanels()
		{
            if(minimalBuyInfoPanel == null)
            {
                minimalBuyInfoPanel = popupMinimalBuyButton.GetComponent<BuyDiamondButtonInfoPanel>();
            }

            if (bestBuyInfoPanel == null)
            {
                bestBuyInfoPanel = popupBestBuyButton.GetComponent<BuyDiamondButtonInfoPanel>();
            }
		}

        /// <summary>
        /// This is the PopupManager dismissal path; unlike OnCloseButtonClick, it hides the popup
        /// without notifying the listener.
        /// </summary>
        public void OnHidePopup()
        {
            HidePopup();
        }
    }
}
