using UnityEngine;
using System.Collections;
using com.garlator.model.player;
using System.Collections.Generic;
using com.garlator.model.shop.bank;
using com.garlator.storage;
using com.garlator.purchases;
using com.garlator.utils.logger;
using com.garlator.util.languaje;

namespace com.garlator.model.bank {
	/// <summary>
	/// Loads bank items from storage, hands them to the purchaser and, once the reward popup is
	/// closed, grants jewels and notifies registered IBank listeners.
	/// </summary>
	public class DiamondBank : MonoBehaviour, IPurchaser, IBuyConfirmationPopup, IConfirmationPopup, IDiamondBank {
	
		private List<BankItem> diamondBankItems;
		private double diamondFactor;

		public DiamondBankInfoPanel bankInfoPanel;
		private BankItem bankItemBuyed;

		public Purchaser purchaserScript;
		public BuyDiamondsPopup buyDiamondsPopupScript;
		public ConfirmationPopup confirmationPopup;
		
		private List<IBank> listeners;

		public void Init() {
			// Items must exist before the purchaser receives them as StoreItems below.
			LoadBank();
			if(bankInfoPanel != null) {
				bankInfoPanel.Init();
				bankInfoPanel.DiamondBankListener = this;
			}
			if(purchaserScript != null) {
				purchaserScript.StoreItems = diamondBankItems;
				purchaserScript.AddListener(this);
				// Purchaser initialization waits 30 seconds. Opening the bank panel or clicking an
				// item starts it sooner, and IsInitialized keeps it to a single Init.
				StartCoroutine(WaitAndInitPurchaser());			
			}
		}

		private IEnumerator WaitAndInitPurchaser() {
			yield return new WaitForSeconds(30);
			InitPurchaser();
		}
	
		/// <summary>
		/// Each call builds new BankItem GameObjects parented to this transform and replaces the
		/// list reference.
		/// </summary>
		public void LoadBank() {
			// Carga del banco desde BD
			diamondBankItems = new List<BankItem>();
			List<BankItemModel> bankItemList = StorageManager.Instance.DaoManager.BankDao.LoadAll();
		
			BankItem bankItem = null;
			foreach(BankItemModel loadedItem in bankItemList) {
				bankItem = CreateNewBankItem();
				bankItem.BankItemModel = new BankItemModel(loadedItem);
				bankItem.bankItemSprite = ResourceLoader.instance.GetBankItemSprite(bankItem); 
				diamondBankItems.Add(bankItem);
			}
			// Starts from the highest factor stored on any item. An empty table yields -1.
			diamondFactor = GetMaxFactor();
		}

		private double GetMaxFactor() {
			double factor = -1;
			foreach(BankItem bItem in diamondBankItems) {
				if(bItem.CurrentBankDiamondFactor > factor) {
					factor = bItem.CurrentBankDiamondFactor;
				}
			}
			return factor;
		}
	
		public void SaveBank() {
			if(diamondBankItems != null && diamondBankItems.Count > 0) {
				foreach(BankItem bItem in diamondBankItems) {
					StorageManager.Instance.DaoManager.BankDao.Update(bItem.BankItemModel);
				}
			}
		}

		public void ResetBank() {
			// Unlike UpdateDiamondsFactor, this can lower the factor.
			DiamondFactor = 0.0d;
			foreach(BankItem bItem in diamondBankItems) {
				bItem.CurrentBankDiamondFactor = DiamondFactor;
			}
		}

		public double DiamondFactor {
			get { return diamondFactor; }
			set { diamondFactor = value;}
		}
		
		public List<BankItem> DiamondBankItems {
			get { return diamondBankItems; }
		}
	
		public BankItem GetFirstItem() {
			BankItem fItem = null;
			if(diamondBankItems != null && diamondBankItems.Count > 0) {
				fItem = diamondBankItems[0];
			}
			return fItem;
		}

		public BankItem GetLastItem() {
			BankItem lItem = null;
			if(diamondBankItems != null && diamondBankItems.Count > 0) {
				lItem = diamondBankItems[diamondBankItems.Count - 1];
			}
			return lItem;
		}

		public BankItem GetRandomItem() {
			BankItem rItem = null;
			if(diamondBankItems != null && diamondBankItems.Count > 0) {
				// The int overload excludes the upper bound and starts at 1, so index 0 (the item
				// GetFirstItem returns) is never picked.
				rItem = diamondBankItems[Random.Range(1, diamondBankItems.Count)];
			}
			return rItem;
		}
	
		public int GetItemCount() {
			if(diamondBankItems != null) {
				return diamondBankItems.Count;
			} else {
				return 0;
			}
		}
		
		public void AddBankItem(BankItem aBankItem) {
			diamondBankItems.Add(aBankItem);
		}

		public BankItem CreateNewBankItem() {
			GameObject biGameObject = new GameObject("BankItem");
			biGameObject.AddComponent<BankItem>();
			biGameObject.transform.SetParent(transform);
			BankItem bankItem = biGameObject.GetComponent<BankItem>();
			return bankItem;
		}

		/// <summary>
		/// Only raises the factor. An equal or lower value leaves every item untouched.
		/// </summary>
		public void UpdateDiamondsFactor(double factor) {
			if(diamondFactor < factor) {
				diamondFactor = factor;
				UpdateBankItemFactors();
			}
		}

		private void UpdateBankItemFactors() {
			foreach (BankItem bitem in diamondBankItems) {
				bitem.CurrentBankDiamondFactor = diamondFactor;
			}
		}

		public void ShowBankInfoPanel() {
			if(bankInfoPanel != null) {
				bankInfoPanel.ShowBankInfoPanel(this);	
			}
			//Inicializo el purchaser al mostrar el panel de banco
			InitPurchaser();                  
		}
	
		private void InitPurchaser() {
			if(purchaserScript != null && !purchaserScript.IsInitialized()) {		
				purchaserScript.Init();
			}
		}


		/// <summary>
		/// With duplicate IDs the last match wins. Returns null when nothing matches.
		/// </summary>
		public BankItem FindItemById(int itemID) {
			BankItem biReturn = null;
			foreach(BankItem bItem in diamondBankItems) {
				if(bItem.BankItemID == itemID) {
					biReturn = bItem;
				}
			}
			return biReturn;
		}
		
		/// <summary>
		/// Matches any of the three store IDs. The last matching item wins.
		/// </summary>
		public BankItem FindItemByProductId(string productID) {
			BankItem biReturn = null;
			foreach(BankItem bItem in diamondBankItems) {
				if((bItem.AppleStoreIAPID.Equals(productID) || 
				   bItem.GoogleplayStoreIAPID.Equals(productID) ||
				   bItem.WinrtStoreIAPID.Equals(productID))) {
					biReturn = bItem;
				}
			}
			return biReturn;
		}

		public override string ToString ()
		{
			return string.Format ("[DiamondBank: DiamondFactor={0}, DiamondBankItems={1}]", DiamondFactor, DiamondBankItems);
		}

		// Activa y administra el BUY de los ITEMS
		public void OnDiamondBankItemClicked(int itemID) {
			InitPurchaser();
			BuyBankItem(itemID);
		}

		/// <summary>
		/// Remembers the item so the popup callbacks can read it. The request always uses the
		/// Google Play product ID.
		/// </summary>
		private void BuyBankItem(int itemID) {
			bankItemBuyed = FindItemById(itemID);
			if(bankItemBuyed != null) {
				if(purchaserScript != null) {
					purchaserScript.BuyConsumable(bankItemBuyed.GoogleplayStoreIAPID);
				}
			} else {
				BroadcastDiamondBankItemNotExits();
			}
		}

		public void ShowConfirmationPopup() {
			if(bankInfoPanel != null && bankInfoPanel.confirmationPopup != null) {
				bankInfoPanel.confirmationPopup.SetConfirmationPopupListener(this);
				bankInfoPanel.confirmationPopup.ShowOKMessage(
					string.Format(LanguajeManager.Instance.GetText("message.reward.diamonds"),
					              bankItemBuyed.GetBankItemRewardWithFactor()), 
					              bankItemBuyed.bankItemSprite);
			}
		}


		public void ShowErrorPopup(string message) {
			if(bankInfoPanel.confirmationPopup != null) {
				bankInfoPanel.confirmationPopup.ShowOKMessage(message);
			}
		}
	
		public void OnOkButtonClick () {
			HideConfirmationPopup ();
		}	
	
		public void OnCancelButtonClick () {
			HideConfirmationPopup ();
		}	

		public void OnCloseButtonClick () {
			HideConfirmationPopup ();
		}	
	
		
		/// <summary>
		/// OK, Cancel and Close all end here, so each of them grants the reward. Nothing is granted
		/// when the confirmationPopup field is unassigned, although ShowConfirmationPopup uses the
		/// panel's popup.
		/// </summary>
		private void HideConfirmationPopup() {
			if(confirmationPopup != null) {
				confirmationPopup.HidePopup ();
				
				// Item factors are updated before the reward is read below. Keep this first so
				// every later read sees the same item state.
				UpdateDiamondsFactor (bankItemBuyed.BankItemFactorReward);
				AddJewels ();
				
				if(bankInfoPanel.gameObject.activeInHierarchy) {
					bankInfoPanel.UpdateCurrencyText ();
					bankInfoPanel.UpdateFactorText (diamondFactor);
					bankInfoPanel.UpdateBankInfoPanel (this);
					bankInfoPanel.ShowRewardClaimedAnimation (bankItemBuyed.GetBankItemRewardWithFactor ());
				}
				
				BroadcastDiamondBankItemPurchased (bankItemBuyed.GetBankItemRewardWithFactor ());
			}
		}

		protected void AddJewels() {
			Player.instance.AddJewels (bankItemBuyed.GetBankItemRewardWithFactor());
		}
		
		// Activa y administra el BUY de los ITEMS - PURCHASE PROCESS
		public void OnPurchaseCompleted (string storeItemID) {
			// Product IDs that are not in the bank are ignored without any feedback.
			BankItem purchasedBankItem = FindItemByProductId (storeItemID);
			if (purchasedBankItem != null) {
				bankItemBuyed = purchasedBankItem;
				ShowConfirmationPopup ();
			}
		}

		public void OnPurchaseFailed (string storeItemID) {
			ShowErrorPopup(LanguajeManager.Instance.GetText("message.error.iap.purchase.fail"));
		}

		public void OnPurchaseError () {
		}

		public void OnStoreNotAvailable () {
		}

		public void OnStoreItemNotAvailable (string storeItemID) {
		}

		/// <summary>
		/// Null and duplicate listeners are ignored, so registering again is harmless.
		/// </summary>
		public void AddListener(IBank theListener) {
			if(theListener == null) {
				return;
			}
			if(listeners == null) {
				listeners = new List<IBank>();
			}
			if(!listeners.Contains(theListener)) {
				listeners.Add(theListener);
			}
		}

		private void BroadcastDiamondBankItemPurchased(double diamondCount) {
			if(listeners != null && listeners.Count > 0) {
				foreach(IBank iBank in listeners) {
					iBank.OnDiamondBankItemPurchased(diamondCount);
				}
			}
		}

		private void BroadcastDiamondBankItemNotExits() {
			if(listeners != null && listeners.Count > 0) {
				foreach(IBank iBank in listeners) {
					iBank.OnDiamondBankItemNotExits();
				}
			}		
		}

		/**
		 * Implementación de la interfaz IBuyDiamondsPopup, usado cuando no hay suficientes diamantes
		 */
		public void OnMinimalBuyButtonClick(int itemID) {
			BuyBankItem(itemID);
		}

		public void OnBestBuyButtonClick(int itemID) {
			BuyBankItem(itemID);
		}
			
		public void OnBuyCloseButtonClick() {
		}

		public void ShowBuyDiamondsPopup(string message) {
			if(buyDiamondsPopupScript != null) {
				buyDiamondsPopupScript.PopupButtonListener = this;
				// The minimal buy is always the first item, and the best buy is never that item.
				buyDiamondsPopupScript.MinimalBuyItem = GetFirstItem();
				buyDiamondsPopupScript.BestBuyItem = GetRandomItem();
				buyDiamondsPopupScript.ShowMessage(message);
			}
		}
	}
}
