// Stand-in for Unity IAP: the UnityEngine.Purchasing types the game's Purchaser uses (configuration,
// products, the store listener and controller interfaces). The store behind them is StoreStandIn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	/// <summary>
	/// A module that brings stores to the purchasing system.
	/// </summary>
	public interface IPurchasingModule
	{
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum InitializationFailureReason
	{
		NoProductsAvailable
	}

	public enum PurchaseFailureReason
	{
		ProductUnavailable
	}

	/// <summary>
	/// Store names.
	/// </summary>
	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	/// <summary>
	/// The module of the platform's standard stores; here, the local StoreStandIn.
	/// </summary>
	public class StandardPurchasingModule : IPurchasingModule
	{
		private static StandardPurchasingModule instance;

		private StandardPurchasingModule()
		{
		}

		public static StandardPurchasingModule Instance()
		{
			if (instance == null)
				instance = new StandardPurchasingModule();
			return instance;
		}
	}

	/// <summary>
	/// A product's store-specific ids, by store name. Written as a collection initializer:
	/// <c>new IDs{{ id, GooglePlay.Name }}</c>.
	/// </summary>
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly Dictionary<string, string> storeIds = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
				storeIds[store] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return storeIds.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// The products to register with the store.
	/// </summary>
	public class ConfigurationBuilder
	{
		private readonly List<ProductDefinition> products = new List<ProductDefinition>();

		private ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			if (first == null)
				throw new ArgumentNullException("first");
			return new ConfigurationBuilder();
		}

		/// <summary>
		/// Adds a product; a second product with the same id replaces the first.
		/// </summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			if (string.IsNullOrEmpty(id))
				throw new ArgumentException("Product id must not be empty", "id");
			products.RemoveAll(p => p.id == id);
			products.Add(new ProductDefinition(id));
			return this;
		}

		internal List<ProductDefinition> Products
		{
			get { return products; }
		}
	}

	/// <summary>
	/// What a product is: its id.
	/// </summary>
	public class ProductDefinition
	{
		private readonly string mId;

		public ProductDefinition(string id)
		{
			mId = id;
		}

		public string id
		{
			get { return mId; }
		}
	}

	/// <summary>
	/// A product as the store knows it, with the receipt of its last purchase (none when the
	/// purchase was not paid).
	/// </summary>
	public class Product
	{
		private readonly ProductDefinition mDefinition;
		private readonly bool mAvailableToPurchase;

		internal Product(ProductDefinition definition, bool availableToPurchase)
		{
			mDefinition = definition;
			mAvailableToPurchase = availableToPurchase;
		}

		public ProductDefinition definition
		{
			get { return mDefinition; }
		}

		public bool availableToPurchase
		{
			get { return mAvailableToPurchase; }
		}

		public string receipt { get; internal set; }

		public bool hasReceipt
		{
			get { return !string.IsNullOrEmpty(receipt); }
		}
	}

	/// <summary>
	/// The products the store has.
	/// </summary>
	public class ProductCollection
	{
		private readonly Dictionary<string, Product> byId = new Dictionary<string, Product>();

		internal ProductCollection(IEnumerable<Product> products)
		{
			foreach (Product each in products)
				byId[each.definition.id] = each;
		}

		/// <summary>
		/// The product with this id, or null.
		/// </summary>
		public Product WithID(string id)
		{
			Product product;
			if (id != null && byId.TryGetValue(id, out product))
				return product;
			return null;
		}
	}

	/// <summary>
	/// A purchase to process.
	/// </summary>
	public class PurchaseEventArgs
	{
		private readonly Product mPurchasedProduct;

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			mPurchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct
		{
			get { return mPurchasedProduct; }
		}
	}

	/// <summary>
	/// Store extensions (none here).
	/// </summary>
	public interface IExtensionProvider
	{
	}

	/// <summary>
	/// The store connection handed to the listener once initialized.
	/// </summary>
	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(Product product);
	}

	/// <summary>
	/// Receives the store's answers.
	/// </summary>
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	/// <summary>
	/// Connects a listener to the store.
	/// </summary>
	public static class UnityPurchasing
	{
		/// <summary>
		/// Registers the builder's products with the local store and answers at once:
		/// OnInitialized with a controller for those products, or OnInitializeFailed
		/// (NoProductsAvailable) when there are none.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (listener == null)
				throw new ArgumentNullException("listener");
			if (builder == null)
				throw new ArgumentNullException("builder");
			if (builder.Products.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			var controller = new StoreStandIn.Controller(listener, builder.Products);
			listener.OnInitialized(controller, controller);
		}
	}
}
