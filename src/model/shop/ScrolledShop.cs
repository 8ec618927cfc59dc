/*
 * Base class for the scroll-based shops. It holds the panel, the shop button and its CanvasGroup,
 * the alert and new-item icons, the level multiplier table, the camera link and a default row
 * size. Loading, listing, showing, hiding and restarting are left to each subclass. As an IPopup,
 * it hides the shop and usually moves the camera up when PopupManager hides it. As a bank
 * listener, it plays a sound and currency animation when diamonds are bought while the shop is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.garlator.ui;
using com.garlator.controller.camera;
using com.garlator.model.bank;
using com.garlator.model.manager;
using com.garlator.model.shop.bank;

namespace com.garlator.model.shop {
	/*******************************************
	 * Common Shop functionality
     *******************************************/

	public abstract class ScrolledShop : MonoBehaviour, IBank, IPopup {
		public GameObject shopPanel;
		public Button shopButton;
		/// <summary>
		/// Cached by SetShopButtonCanvasGroup; it stays null when that method has not run or the
		/// button has no CanvasGroup, and then ShowShopButton and HideShopButton do nothing.
		/// </summary>
		private CanvasGroup shopButtonCanvasGroup;
		public HelperManager helperManager;
		
		private DiamondBank diamondBankScript;
		public List<BankItem> diamondBankItemList;
		protected int startBankItemIndex = 0;
		
		protected bool showAlert = false;
		/// <summary>
		/// Written by subclasses and exposed through HasLockedContent.
		/// </summary>
		protected bool hasLockedContentReadyToBuy = false;
		
		// Add Currency Animator
		public Animator addCurrencyAnimator;
		public Animator removeCurrencyAnimator;
		
		public Image newIcon;
		public Image alertIcon;
		
		/**
		 * Multiplier
		 **/
		protected int[] multipliers = {1, 10, 100};
		protected int multiplierIndex = 0;
		protected int multiplier;
		
		public CameraController cameraController;
		
		/// <summary>
		/// Zero or less makes each subclass use its own default row height.
		/// </summary>
		public float cellViewSize = 0;
		
		public abstract void LoadItems ();
		public abstract void UpdateItemList();
		public abstract void ShowShop();
		public abstract void HideShop();
		public abstract void RestartShop();
		
		// Properties
		
		public bool HasLockedContent {
			get { return hasLockedContentReadyToBuy; }
		}
		
		
		public DiamondBank DiamondBankScript {
			get { return diamondBankScript; }
			set { 
				diamondBankScript = value;
				// The value must not be null, because the setter immediately registers this shop
				// as a listener on it.
				diamondBankScript.AddListener(this);
			}
		}

		
		protected void ShowBuyDiamondsPopup(string messageToShow) {
			if (DiamondBankScript != null) {
				DiamondBankScript.ShowBuyDiamondsPopup(messageToShow);
			}
		}
		
		protected void LoadBankItemList() {
			if (diamondBankScript != null) {
				diamondBankItemList = diamondBankScript.DiamondBankItems;
			}
		}
		
		protected void ShowCurrencyAnimation(double value) {
			if (addCurrencyAnimator == null) {
				return;
			}
			if (removeCurrencyAnimator == null) {
				return;
			}
			// Both animators must be assigned or nothing plays. A positive value triggers the add
			// animation; zero or a negative value triggers the remove one.
			if (value > 0) {
                addCurrencyAnimator.SetTrigger ("Show");
			} else {
				removeCurrencyAnimator.SetTrigger("Show");
			} 
		}

		protected void ShowJewelAnimation(double jewelCount) {
			SoundManager.instance.PlayRewardPanelSFX ();
			ShowCurrencyAnimation (jewelCount);
		}
		
		public void OnDiamondBankItemPurchased(double diamondCount) {
			// Skips the sound and animation while the shop's object is inactive in the hierarchy.
			if (this.gameObject.activeInHierarchy) {
                ShowJewelAnimation (diamondCount);
			}
        }
		
        public void OnDiamondBankItemNotExits() {
		}
		
		public void ShowShopButton () {
			if(shopButtonCanvasGroup != null) {
				shopButtonCanvasGroup.alpha = 1;
				shopButton.interactable = true;
			}
		}
		
		public void HideShopButton () {
			if(shopButtonCanvasGroup != null) {
				shopButtonCanvasGroup.alpha = 0;
				shopButton.interactable = false;
			}
		}
		
        public void ShowNewIcon () {
            ShowIcon(newIcon);
        }
		
		public void HideNewIcon () {
            HideIcon(newIcon);
		}
		
		public void ShowAlertIcon() {
            ShowIcon(alertIcon);
		}
		
		public void HideAlertIcon () {
            HideIcon(alertIcon);
		}
        
        protected void ShowIcon(Image icon) {
            if (icon != null){
                icon.enabled = true;
            }
        
        }
        
        protected void HideIcon(Image icon) {
            if (icon != null){
                icon.enabled = false;
            }
        }
		
		protected void SetShopButtonCanvasGroup() {
			if(shopButton != null) {
				shopButtonCanvasGroup = shopButton.GetComponent<CanvasGroup>();
			}
		}		
		
        public void OnHidePopup()
        {
			HideShop();
			// Exact-type check: the weapon shop closes without moving the camera, and every other
			// shop moves the camera up.
			if (this.GetType() != typeof(MiniHeroesWeaponShopScrolled)) {
				MoveCameraUp();
			}
        }
		
		protected void MoveCameraUp() {
			if(cameraController != null) {
				cameraController.MoveUp();
			}			
		}
		
		protected void MoveCameraDown() {
			if(cameraController != null) {
				cameraController.MoveDown();
			}			
		}
	}
}
