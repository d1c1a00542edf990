// Stand-in for Unity IAP (UnityEngine.Purchasing): a local billing service. It initializes with the
// products the game adds and lists them; every purchase is answered unpaid (OnPurchaseFailed). Only a
// test's own call to UnityPurchasing.AnswerPaidForTest makes it answer paid (ProcessPurchase).
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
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
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
		public string id { get; }
		public string storeSpecificId => id;
		public ProductType type { get; }
	}

	public class Product
	{
		public Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; }
		/// <summary>
		/// Here a product is always available to purchase and never has a receipt, whereas Unity
		/// IAP takes both from the store's product data.
		/// </summary>
		public bool availableToPurchase => true;
		public bool hasReceipt => false;
	}

	public class PurchaseEventArgs
	{
		public PurchaseEventArgs(Product product) { purchasedProduct = product; }
		public Product purchasedProduct { get; }
	}

	public class ProductCollection
	{
		private readonly List<Product> m_lstProduct = new List<Product>();
		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			foreach (ProductDefinition d in definitions)
				m_lstProduct.Add(new Product(d));
		}
		public Product WithID(string id) => m_lstProduct.Find(p => p.definition.id == id);
	}

	public interface IPurchasingModule { }
	public abstract class AbstractPurchasingModule : IPurchasingModule { }
	public class StandardPurchasingModule : AbstractPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> m_lstDefinition = new List<ProductDefinition>();
		/// <summary>
		/// The purchasing modules passed in are ignored here, while Unity IAP builds its store from
		/// them.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			m_lstDefinition.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private static bool s_bAnswerPaid;

		/// <summary>Tests only: the next purchases are answered paid (true) or unpaid (false).</summary>
		public static void AnswerPaidForTest(bool bPaid) { s_bAnswerPaid = bPaid; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			s_bAnswerPaid = false;
			LocalStore store = new LocalStore(listener, new ProductCollection(builder.m_lstDefinition));
			Console.WriteLine("[Billing] initialized with " + builder.m_lstDefinition.Count + " products");
			// In this stub OnInitialized is called before Initialize returns, and
			// OnInitializeFailed is never called, unlike Unity IAP, which initializes
			// asynchronously and can report a failure.
			listener.OnInitialized(store, store);
		}

		private class LocalStore : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener m_cListener;
			public LocalStore(IStoreListener listener, ProductCollection products) { m_cListener = listener; this.products = products; }
			public ProductCollection products { get; }

			public void InitiatePurchase(Product product)
			{
				if (s_bAnswerPaid)
				{
					Console.WriteLine("[Billing] " + product.definition.id + ": paid");
					m_cListener.ProcessPurchase(new PurchaseEventArgs(product));
					return;
				}
				Console.WriteLine("[Billing] " + product.definition.id + ": unpaid");
				m_cListener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension => this is T ext ? ext : default;

			// Nothing was ever paid here, so there is nothing to restore: the restore itself succeeds.
			public void RestoreTransactions(Action<bool> callback) => callback(true);
		}
	}
}
