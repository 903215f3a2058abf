using System;
using System.Collections.Generic;

namespace Zenmetor.IAP
{
	/// <summary>
	/// An IIAP with no store behind it: it validates every product it is asked about, under its id
	/// and with no price, and takes part in no transaction (the store's billing runs through
	/// AIAPManager).
	/// </summary>
	public class IAPDummy : IIAP
	{
		private readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
		private bool processing;

		public event Action<string, int, string, string> onTransactionCompleted;
		public event Action<string, string, int> onTransactionFailed;
		public event Action<string> onTransactionCancelled;
		public event Action<string, int, string, string> onTransactionRestored;
		public event Action<string> onTransactionStarted;
		public event Action<string> onTransactionDeferred;
		public event Action<bool> onProductsValidated;
		public event Action<string, int> onProductsValidationFailed;
		public event Action onFinishedRestoring;
		public event Action<string, int> onFinishedRestoringWithError;
		public event Action<string[]> onStartedProductsValidation;
		public event Action onStartedRestoring;

		public void StartProcessing()
		{
			processing = true;
		}

		public void StopProcessing()
		{
			processing = false;
		}

		public bool IsEnabled()
		{
			return processing;
		}

		public void ValidateProducts(string[] productIds)
		{
			if (onStartedProductsValidation != null)
				onStartedProductsValidation(productIds);
			bool changed = false;
			foreach (string id in productIds)
			{
				if (!products.ContainsKey(id))
				{
					products[id] = new Product { productIdentifier = id, title = id, description = string.Empty };
					changed = true;
				}
			}
			if (onProductsValidated != null)
				onProductsValidated(changed);
		}

		public IEnumerable<IIAPProduct> GetValidatedProducts()
		{
			foreach (Product product in products.Values)
				yield return product;
		}

		public int GetValidatedProductsCount()
		{
			return products.Count;
		}

		public IIAPProduct GetValidatedProduct(string productId)
		{
			Product product;
			products.TryGetValue(productId, out product);
			return product;
		}

		public void StartTransaction(string product)
		{
		}

		public void StartTransaction(string product, int quantity)
		{
		}

		public void RestoreCompletedTransactions()
		{
		}

		public void FinalizeTransaction(string transactionID)
		{
		}
	}
}
