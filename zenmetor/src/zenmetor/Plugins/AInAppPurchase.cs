using System;
using System.Collections.Generic;
using UnityEngine;
using StoreBilling;

namespace Zenmetor.Plugins.AInAppPurchase
{
	[Flags]
	public enum ItemType
	{
		InApp = 1,
		Managed = InApp | 2,
		SUBS = 4,
	}

	public enum ResponseOrigin
	{
		Purchased,
		Queried,
		External,
	}

	public enum ResponseStatus
	{
		Success,
		Error,
	}

	public enum StoreCapability
	{
		RateTheGame,
	}

	public class InAppPurchaseProperties
	{
		public IDictionary<string, string> Properties { get; set; }
		public GameObject GameObject { get; set; }
		public bool Debug { get; set; }
	}

	public class ItemDescription
	{
		public string Sku { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Price { get; set; }
		public decimal? PriceValue { get; set; }
		public string CurrencyCode { get; set; }
		public ItemType Type { get; set; }
	}

	public class Receipt
	{
		public string Token { get; set; }
		public string Sku { get; set; }
		public ItemType Type { get; set; }
		public string Data { get; set; }

		// Tells the store the item was delivered, so it is no longer owned.
		public void Confirm()
		{
			BillingService.Consume(Token);
		}
	}

	public class ReceiptReceivedEventArgs : EventArgs
	{
		public Receipt Receipt { get; set; }
		public string Sku { get; set; }
		public ResponseOrigin ResponseOrigin { get; set; }
		public ResponseStatus Status { get; set; }
	}

	public class StoreItemsReceivedEventArgs : EventArgs
	{
		public ResponseStatus Status { get; set; }
		public IList<ItemDescription> Items { get; set; }
		public IList<string> RequestedSkus { get; set; }
	}

	public class GWSubscriptionRecommendation_Unity
	{
	}

	/// <summary>
	/// The store's billing: item descriptions, owned items and purchases. Answers come on a later frame.
	/// </summary>
	public static class AInAppPurchase
	{
		public static event EventHandler<ReceiptReceivedEventArgs> ReceiptReceived;
		public static event EventHandler<ReceiptReceivedEventArgs> PurchaseFailed;
		public static event EventHandler<ReceiptReceivedEventArgs> PurchaseCancelled;
		public static event EventHandler<StoreItemsReceivedEventArgs> StoreItemsReceived;

		// The store needs no setup from the game's properties.
		public static void Init(InAppPurchaseProperties inAppPurchaseProperties)
		{
		}

		public static bool IsSupported(StoreCapability capability)
		{
			return BillingService.HasStoreApp;
		}

		public static void QueryStoreItems(IList<string> skus)
		{
			var items = new List<ItemDescription>();
			foreach (StoreItem item in BillingService.GetItems(skus))
			{
				items.Add(new ItemDescription { Sku = item.Sku, Title = item.Title, Description = item.Description, Price = item.Price,
					PriceValue = item.PriceValue, CurrencyCode = item.CurrencyCode, Type = ItemType.InApp });
			}
			var args = new StoreItemsReceivedEventArgs { Status = ResponseStatus.Success, Items = items, RequestedSkus = skus };
			PluginCallbacks.Post(() => Raise(StoreItemsReceived, args));
		}

		public static void QueryOwnedItems()
		{
			foreach (Purchase purchase in BillingService.GetOwned())
			{
				ReceiptReceivedEventArgs args = Received(purchase, ResponseOrigin.Queried);
				PluginCallbacks.Post(() => Raise(ReceiptReceived, args));
			}
		}

		public static void RequestPurchase(string sku, ItemType itemType, string developerPayload)
		{
			Purchase purchase = BillingService.Buy(sku, itemType.ToString(), developerPayload);
			if (purchase != null)
			{
				ReceiptReceivedEventArgs args = Received(purchase, ResponseOrigin.Purchased);
				PluginCallbacks.Post(() => Raise(ReceiptReceived, args));
			}
			else
			{
				// Not paid: the buyer left the store's payment without paying.
				var args = new ReceiptReceivedEventArgs { Sku = sku, ResponseOrigin = ResponseOrigin.Purchased, Status = ResponseStatus.Error };
				PluginCallbacks.Post(() => Raise(PurchaseCancelled, args));
			}
		}

		private static ReceiptReceivedEventArgs Received(Purchase purchase, ResponseOrigin origin)
		{
			var receipt = new Receipt { Token = purchase.Token, Sku = purchase.Sku, Data = purchase.Data,
				Type = (ItemType)Enum.Parse(typeof(ItemType), purchase.Type) };
			return new ReceiptReceivedEventArgs { Receipt = receipt, Sku = purchase.Sku, ResponseOrigin = origin, Status = ResponseStatus.Success };
		}

		private static void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler != null)
				handler(null, args);
		}
	}

	public static class Marketplace
	{
		public static void LaunchRateTheGame()
		{
			BillingService.OpenRatePage();
		}
	}
}
