/*
 * Contract for an in-app purchase service. Callers start and stop processing, validate product
 * ids, and start, restore and finalize transactions; the methods return void, so transaction
 * outcomes arrive only through the events.
 */
using System;
using System.Collections.Generic;

namespace Zenmetor.IAP
{
	public interface IIAP
	{
		/// <summary>
		/// The completed and restored events share one signature, so a single handler method can
		/// subscribe to both.
		/// </summary>
		event Action<string, int, string, string> onTransactionCompleted;
		event Action<string, string, int> onTransactionFailed;
		event Action<string> onTransactionCancelled;
		event Action<string, int, string, string> onTransactionRestored;
		event Action<string> onTransactionStarted;
		event Action<string> onTransactionDeferred;
		event Action<bool> onProductsValidated;
		event Action<string, int> onProductsValidationFailed;
		event Action onFinishedRestoring;
		event Action<string, int> onFinishedRestoringWithError;
		event Action<string[]> onStartedProductsValidation;
		event Action onStartedRestoring;

		void StartProcessing();
		void StopProcessing();
		void ValidateProducts(string[] products);
		IEnumerable<IIAPProduct> GetValidatedProducts();
		int GetValidatedProductsCount();
		IIAPProduct GetValidatedProduct(string productId);
		void StartTransaction(string product);
		void StartTransaction(string product, int quantity);
		void RestoreCompletedTransactions();
		void FinalizeTransaction(string transactionID);
		bool IsEnabled();
	}
}
