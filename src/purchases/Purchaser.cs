/*
 * Wraps the Unity IAP lifecycle for consumable items. Init builds a product catalogue from
 * StoreItems and starts store initialization, which finishes later; OnInitialized keeps the
 * controller and extension provider in static fields shared by every instance; and BuyConsumable
 * starts a purchase by product ID. Finished transactions arrive in ProcessPurchase, which
 * validates the receipt against the Apple and Google Play data holders and the app's bundle
 * identifier, then reports success or failure to IPurchaser listeners. A failed initialization is
 * retried every ten seconds, and errors shown to the user go through an optional popup with
 * localized text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.garlator.model.shop.bank;
using com.garlator.singleton;
using com.garlator.utils.logger;
using com.garlator.util.languaje;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Purchasing.Security;
namespace com.garlator.purchases
{
    public class Purchaser : MonoBehaviour,IStoreListener
    {
        /// <summary>
        /// This field is static, so a second Purchaser sees the connection made by the first and
        /// its Init does nothing.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        private List<BankItem> storeItems;

        public ConfirmationPopup popupScript;

        //El listener que escuchara los eventos
        private List<IPurchaser> listeners;

        public void Init()
        {             
            if (m_StoreController == null) 
                InitializePurchasing ();                  
        }

        private void InitializePurchasing()
        {
            try{
                // If we have already connected to Purchasing ...
                if (IsInitialized())
                {
                    return;
                }

                var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ()); 

                //Add all the items
                if (storeItems != null)
                    foreach (BankItem item in storeItems)
                        builder.AddProduct (item.GoogleplayStoreIAPID, ProductType.Consumable, new IDs{{ item.GoogleplayStoreIAPID, GooglePlay.Name }});
                
                // Returns at once; the result arrives later through OnInitialized or
                // OnInitializeFailed on this object.
                UnityPurchasing.Initialize (this, builder);
            }catch(Exception e)
            {
                Debug.LogException (e);
            }
        }

        public bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }        

        public void BuyConsumable(string storeItemID)
        {            
            if (!IsInitialized())
            {               
                // Nothing is bought while there is no store connection. The user gets the
                // localized IAP error message instead, or nothing at all if popupScript is unset.
                ShowPopup (LanguajeManager.Instance.GetText("message.error.iap"));
                return;
            }

            BuyProductID (storeItemID);
        }      


        private void BuyProductID(string storeItemID)
        {            
            try
            {
                if (IsInitialized())
                {
                    Product product = m_StoreController.products.WithID(storeItemID);

                    // An unknown ID, or a product the store marks as unavailable, is skipped
                    // without a popup or any listener call.
                    if (product != null && product.availableToPurchase)
                    {                       
                        m_StoreController.InitiatePurchase(product);
                    }    
                }
                else
                {
                    ShowPopup (LanguajeManager.Instance.GetText("message.error.iap"));
                }
            }
            catch (Exception e)
            {
                Debug.LogException (e);
                ShowPopup (LanguajeManager.Instance.GetText("message.error.iap"));
            }
        }
       
        #region IStoreListener impl

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // This runs on every failure, so initialization keeps retrying every ten seconds until
            // it succeeds or the GameObject is deactivated or destroyed.
            StartCoroutine (WaitAndInitialize (10.0f));
        }
            
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // A consumable product has been purchased by this user.
            if (args.purchasedProduct.hasReceipt) {
                // A product without a receipt gets no listener call at all, but it is still marked
                // complete below.
                try{                    
                    // Validate throws IAPSecurityException for a receipt that fails the check.
                    // That case reports failure and still returns Complete.
                    try{
                        // Create a cross platform validator, which is configured with the correct values for configuring it to
                        // validate the apple store, the google store or for cross-validation between the the two.
                        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);

                        // On Google Play, result has a single product ID.
                        // On Apple stores, receipts contain multiple products.
                        // Throws an exception if the receipt is not valid.
                        var result = validator.Validate(args.purchasedProduct.receipt);
                        // For informational purposes, we list the receipt(s)
                        foreach (IPurchaseReceipt productReceipt in result) 
                        {
                            LoggerUtils.Instance.LogDebug(productReceipt.productID.ToString());
                            LoggerUtils.Instance.LogDebug(productReceipt.purchaseDate.ToString());
                            LoggerUtils.Instance.LogDebug(productReceipt.transactionID);  
                        }
                    }catch(IAPSecurityException e)
                    {
                        Debug.LogException (e);
                        BroadcastPurchaseFailed(args.purchasedProduct.definition.id);
                        return PurchaseProcessingResult.Complete;
                    }

                    // Reached only when validation raised no IAPSecurityException. Any other
                    // exception falls to the outer handler, which reports failure.
                    BroadcastPurchaseCompleted( args.purchasedProduct.definition.id.ToString());
                }catch(Exception e)
                {
                    Debug.LogException (e);
                    BroadcastPurchaseFailed(args.purchasedProduct.definition.id);
                }                    
            }
                
            // Every path here returns Complete, which tells Unity IAP the transaction is finished
            // and should not be delivered again, whether or not it was reported as a success.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {            
        }

        #endregion

        #region Utils

        private IEnumerator WaitAndInitialize(float waitTime)
        {
            yield return new WaitForSeconds (waitTime);
            InitializePurchasing ();
        }

        private void ShowPopup(string message)
        {
            if (popupScript != null)
            {
                popupScript.ShowOKMessage (message);
            }
        }

        #endregion

        #region Listener

        

        public void AddListener(IPurchaser theListener)
        {
            if (theListener == null)
                return;

            if (listeners == null)
                listeners = new List<IPurchaser> ();

            listeners.Add (theListener);
        }

        //Los eventos
        private void BroadcastPurchaseCompleted(string storeItemID)
        {
            // All these broadcasts need AddListener to have been called at least once, because the
            // list is created there and is iterated here without a null check.
            foreach (IPurchaser listener in listeners)
                listener.OnPurchaseCompleted (storeItemID);
        }

        private void BroadcastPurchaseFailed(string storeItemID)
        {
            foreach (IPurchaser listener in listeners)
                listener.OnPurchaseFailed (storeItemID);
        }

        private void BroadcastPurchaseError()
        {
            foreach (IPurchaser listener in listeners)
                listener.OnPurchaseError ();
        }

        private void BroadcastStoreNotAvailable()
        {
            foreach (IPurchaser listener in listeners)
                listener.OnStoreNotAvailable ();
        }

        private void BroadcastStoreItemNotAvailable(string storeItemID)
        {
            foreach (IPurchaser listener in listeners)
                listener.OnStoreItemNotAvailable (storeItemID);
        }


        #endregion

        #region Getters Setters

        public List<BankItem> StoreItems {
            get {
                return storeItems;
            }
            set {
                storeItems = value;
            }
        }
        #endregion
    }
}
