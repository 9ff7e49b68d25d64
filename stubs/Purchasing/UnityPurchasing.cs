// Stand-in for Unity IAP (UnityEngine.Purchasing): initialization lists the products the builder configured; there is no
// store here, so every purchase ends unpaid in OnPurchaseFailed. Only a test's own call UnityPurchasing.CompletePurchaseForTest(id)
// delivers a purchase (ProcessPurchase) to the listener.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable }
	public enum InitializationFailureReason { NoProductsAvailable }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private Dictionary<string, string> storeIds = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
				storeIds[store] = id;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return storeIds.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Always true in this stub; Unity IAP takes it from the store's product data.
		/// </summary>
		public bool availableToPurchase { get { return true; } }

		public Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		private List<Product> products;

		public ProductCollection(List<Product> products) { this.products = products; }

		public Product WithID(string id) { return products.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class StandardPurchasingModule
	{
		private static StandardPurchasingModule instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal List<Product> products = new List<Product>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		// No store is in use, so the store-specific ids are the product ids.
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs = null)
		{
			products.RemoveAll(p => p.definition.id == id);
			products.Add(new Product(new ProductDefinition(id, id, type)));
			return this;
		}
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : class;
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public static class UnityPurchasing
	{
		private static Store store;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			store = null;
			if (builder.products.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			store = new Store(listener, new ProductCollection(new List<Product>(builder.products)));
			// Unlike Unity IAP, whose initialization answers later from the store, this stub calls
			// the listener before Initialize returns.
			listener.OnInitialized(store, store);
		}

		// Test hook: the store reports a paid purchase of the product to the listener of the last successful Initialize.
		public static PurchaseProcessingResult CompletePurchaseForTest(string productId)
		{
			Product product = store == null ? null : store.products.WithID(productId);
			if (product == null)
				throw new InvalidOperationException("No initialized product " + productId);
			return store.listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public IStoreListener listener;
			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public void InitiatePurchase(Product product)
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
			}

			public T GetExtension<T>() where T : class { return this as T; }

			/// <summary>
			/// Always reports failure here; Unity IAP's Apple restore asks the App Store.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
