// Stand-in for the Unity IAP package: the products the store offers.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		private string _id;

		public ProductDefinition(string id)
		{
			_id = id;
		}

		public string id { get { return _id; } }
	}

	public class Product
	{
		private ProductDefinition _definition;

		public Product(ProductDefinition definition)
		{
			_definition = definition;
		}

		public ProductDefinition definition { get { return _definition; } }
		/// <summary>
		/// Always true in this stub; in Unity IAP it is false for a product the store did not make
		/// available.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		private List<Product> _products;

		public ProductCollection(List<Product> products)
		{
			_products = products;
		}

		public Product WithID(string id)
		{
			return _products.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		private Product _purchasedProduct;

		public PurchaseEventArgs(Product purchasedProduct)
		{
			_purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get { return _purchasedProduct; } }
	}
}
