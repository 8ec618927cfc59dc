/*
 * Declares purchase outcome callbacks. Completion, failure and an unavailable item carry the store
 * item id, while a general error and an unavailable store carry none.
 */
namespace com.garlator.purchases
{ 
    public interface IPurchaser
    {
        void OnPurchaseCompleted(string storeItemID);
        void OnPurchaseFailed(string storeItemID);
        void OnPurchaseError();
        void OnStoreNotAvailable();
        void OnStoreItemNotAvailable(string storeItemID);
    }
}
