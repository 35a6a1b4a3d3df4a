// Stand-in for the Unity IAP package: no store is reached; every purchase is declined unless the tests switch it to paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		// Only the tests set this (InternalsVisibleTo): purchases then go through.
		internal static bool Paid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition definition in builder.Products)
			{
				products.Add(new Product(definition));
			}
			listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new ExtensionProvider());
		}
	}

	internal class StoreController : IStoreController
	{
		private IStoreListener _listener;
		private ProductCollection _products;

		public StoreController(IStoreListener listener, ProductCollection products)
		{
			_listener = listener;
			_products = products;
		}

		public ProductCollection products { get { return _products; } }

		public void InitiatePurchase(Product product)
		{
			Debug.Log("Store: purchase of " + product.definition.id + " requested");
			if (UnityPurchasing.Paid)
				_listener.ProcessPurchase(new PurchaseEventArgs(product));
			else
				_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}

	// Apple extensions are never reached on this platform.
	internal class ExtensionProvider : IExtensionProvider
	{
		public T GetExtension<T>() where T : IStoreExtension
		{
			return default(T);
		}
	}
}
