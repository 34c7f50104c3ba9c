// Stand-in for Unity IAP (billing: UnityEngine.Purchasing, .Extension, .Security): initialises with
// the products the code registers, each with store metadata as Unity's own fake store gives it (the
// store's catalog is not here); a purchase answers unpaid (OnPurchaseFailed, PaymentDeclined) unless
// a test sets UnityPurchasing.PurchasesArePaid; the receipt validator always refuses.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing {
	/// <summary>
	/// Imitates Unity IAP's store flow. Every listener call happens synchronously inside Initialize
	/// or InitiatePurchase, and ProductType has only Consumable, unlike Unity IAP, which answers
	/// later and also offers NonConsumable and Subscription.
	/// </summary>
	public enum ProductType { Consumable }

	public enum InitializationFailureReason { NoProductsAvailable }

	public enum PurchaseFailureReason {
		PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable,
		PaymentDeclined
	}

	public enum PurchaseProcessingResult { Complete }

	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider {}

	public class ProductMetadata {
		internal ProductMetadata(string localizedPriceString) { this.localizedPriceString = localizedPriceString; }

		public string localizedPriceString { get; private set; }
	}

	public class Product {
		internal readonly string id;

		internal Product(string id, ProductMetadata metadata) { this.id = id; this.metadata = metadata; }

		public ProductMetadata metadata { get; private set; }
		/// <summary>
		/// Always true here; in Unity IAP it depends on whether the store offers the product.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
		public string receipt { get; internal set; }
	}

	public class ProductCollection {
		readonly List<Product> all;

		internal ProductCollection(List<Product> all) { this.all = all; }

		public Product WithID(string id) { return all.FirstOrDefault(p => p.id == id); }
	}

	public class PurchaseEventArgs {
		internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

		public Product purchasedProduct { get; private set; }
	}

	public class StandardPurchasingModule : IPurchasingModule {
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder {
		internal readonly List<KeyValuePair<string, ProductType>> products = new List<KeyValuePair<string, ProductType>>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.RemoveAll(p => p.Key == id);
			products.Add(new KeyValuePair<string, ProductType>(id, type));
			return this;
		}
	}

	public static class UnityPurchasing {
		/// <summary>Stand-in only, set by tests: purchases are paid (ProcessPurchase with a receipt) instead of declined.</summary>
		public static bool PurchasesArePaid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			if (builder.products.Count == 0) {
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			// metadata as Unity's fake store gives it
			var products = builder.products.Select(p => new Product(p.Key, new ProductMetadata("$0.01"))).ToList();
			listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new ExtensionProvider());
		}

		class ExtensionProvider : IExtensionProvider {}

		class StoreController : IStoreController {
			readonly IStoreListener listener;

			public StoreController(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(Product product) {
				if (product == null || products.WithID(product.id) != product) {
					listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				} else if (PurchasesArePaid) {
					product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"\"}";
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				} else {
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}

namespace UnityEngine.Purchasing.Extension {
	public interface IPurchasingModule {}
}

namespace UnityEngine.Purchasing.Security {
	public class IAPSecurityException : Exception {
		public IAPSecurityException(string message) : base(message) {}
	}

	public interface IPurchaseReceipt {
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class CrossPlatformValidator {
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) {}

		// the stand-in store's receipts are signed by no store: every receipt is refused
		public IPurchaseReceipt[] Validate(string unityIAPReceipt) {
			throw new IAPSecurityException("Receipt not signed by a store");
		}
	}

	public static class GooglePlayTangle {
		public static byte[] Data() { return new byte[0]; }
	}

	public static class AppleTangle {
		public static byte[] Data() { return new byte[0]; }
	}
}
