// Stand-in for the Unity IAP package: the store's set-up, which keeps the products added to it.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	// A product's id in each store; there is one store here, which uses the product's own id.
	public class IDs
	{
		public void Add(string id, string store)
		{
		}
	}

	public class ConfigurationBuilder
	{
		private List<ProductDefinition> _products = new List<ProductDefinition>();

		internal List<ProductDefinition> Products { get { return _products; } }

		public static ConfigurationBuilder Instance(IPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			_products.Add(new ProductDefinition(id));
			return this;
		}
	}
}
