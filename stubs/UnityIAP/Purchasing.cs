// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with no payment behind it. Initialize hands
// the listener, on a later frame, the products the ConfigurationBuilder was given. The store has no
// price data, so ProductMetadata is empty (localizedPriceString null, localizedPrice 0) and callers
// fall back to their own catalogue prices. Every purchase is answered unpaid on a later frame with
// OnPurchaseFailed(product, PaymentDeclined); Apple restore finds nothing (callback true, no purchase).
// TEST HOOK: StandardPurchasingModule.TestPaysNextPurchase = true makes the next InitiatePurchase pay
// (ProcessPurchase with a receipt). Only tests may set it; nothing in src/, example/ or README does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { NoProductsAvailable }

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	// Store name -> that store's id for a product.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
		internal string For(string store) { string id; return ids.TryGetValue(store, out id) ? id : null; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class StandardPurchasingModule
	{
		public static bool TestPaysNextPurchase;
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		// The store-specific id is the one given for this platform's store, else the product id.
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			bool apple = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer;
			string storeId = storeIDs == null ? null : storeIDs.For(apple ? AppleAppStore.Name : GooglePlay.Name);
			products.Add(new ProductDefinition(id, storeId ?? id));
			return this;
		}
	}

	public class ProductDefinition
	{
		internal ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
		public string id { get; }
		public string storeSpecificId { get; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; }
		public decimal localizedPrice { get; }
		public string localizedDescription { get; }
		public string isoCurrencyCode { get; }
	}

	public class Product
	{
		internal Product(ProductDefinition d) { definition = d; }
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		readonly Product[] all;
		internal ProductCollection(IEnumerable<Product> products) { all = products.ToArray(); }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
		public Product purchasedProduct { get; }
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

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products);
			LaterFrame.Run(() =>
			{
				if (builder.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				else listener.OnInitialized(store, store);
			});
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; }

			internal Store(IStoreListener listener, IEnumerable<ProductDefinition> defs)
			{
				this.listener = listener;
				products = new ProductCollection(defs.Select(d => new Product(d)));
			}

			public void InitiatePurchase(Product product)
			{
				bool pay = StandardPurchasingModule.TestPaysNextPurchase;
				StandardPurchasingModule.TestPaysNextPurchase = false;
				LaterFrame.Run(() =>
				{
					if (!pay)
					{
						listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
						return;
					}
					product.receipt = "{\"Store\":\"StandInTestStore\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				});
			}

			public T GetExtension<T>() where T : IStoreExtension { return this is T ? (T)(object)this : default(T); }

			public void RestoreTransactions(Action<bool> callback) { LaterFrame.Run(() => callback(true)); }
		}
	}
}
