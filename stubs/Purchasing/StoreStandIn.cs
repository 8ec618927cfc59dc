// Stand-in for the store behind Unity IAP (Google Play billing). There is no billing here: every
// purchase is answered UNPAID, i.e. ProcessPurchase receives the product with no receipt. Only a
// test's own call to SetNextReceipt makes the next purchase paid.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Security;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// The local store. Nothing in the game or the host calls SetNextReceipt.
	/// </summary>
	public static class StoreStandIn
	{
		private static string nextReceipt;
		private static int transactionCount;
		private static readonly Dictionary<string, PaidReceipt> paidReceipts = new Dictionary<string, PaidReceipt>();

		/// <summary>
		/// TESTS ONLY. The next purchase is answered paid with this receipt, and
		/// CrossPlatformValidator accepts it. Without this call every purchase is unpaid.
		/// </summary>
		public static void SetNextReceipt(string receipt)
		{
			nextReceipt = receipt;
		}

		/// <summary>
		/// The paid receipt with this text, or null when the store never issued it.
		/// </summary>
		internal static IPurchaseReceipt FindPaidReceipt(string receipt)
		{
			PaidReceipt paid;
			if (receipt != null && paidReceipts.TryGetValue(receipt, out paid))
				return paid;
			return null;
		}

		/// <summary>
		/// The receipt for a purchase of this product: the one a test set (then used up), or null
		/// (unpaid).
		/// </summary>
		private static string AnswerPurchase(string productId)
		{
			if (string.IsNullOrEmpty(nextReceipt))
				return null;
			string receipt = nextReceipt;
			nextReceipt = null;
			transactionCount++;
			paidReceipts[receipt] = new PaidReceipt(productId, "transaction." + transactionCount, DateTime.UtcNow);
			return receipt;
		}

		/// <summary>
		/// The store controller given to IStoreListener.OnInitialized.
		/// </summary>
		internal class Controller : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener listener;
			private readonly ProductCollection collection;

			internal Controller(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
			{
				this.listener = listener;
				var products = new List<Product>();
				foreach (ProductDefinition each in definitions)
					products.Add(new Product(each, true));
				collection = new ProductCollection(products);
			}

			public ProductCollection products
			{
				get { return collection; }
			}

			/// <summary>
			/// Buys the product: an unknown product fails with ProductUnavailable; otherwise the
			/// listener processes the purchase, whose product carries the store's receipt (none
			/// when unpaid).
			/// </summary>
			public void InitiatePurchase(Product product)
			{
				if (product == null || collection.WithID(product.definition.id) != product || !product.availableToPurchase)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
					return;
				}
				product.receipt = AnswerPurchase(product.definition.id);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
		}

		private class PaidReceipt : IPurchaseReceipt
		{
			private readonly string mProductID;
			private readonly string mTransactionID;
			private readonly DateTime mPurchaseDate;

			internal PaidReceipt(string productID, string transactionID, DateTime purchaseDate)
			{
				mProductID = productID;
				mTransactionID = transactionID;
				mPurchaseDate = purchaseDate;
			}

			public string productID
			{
				get { return mProductID; }
			}

			public string transactionID
			{
				get { return mTransactionID; }
			}

			public DateTime purchaseDate
			{
				get { return mPurchaseDate; }
			}
		}
	}
}
