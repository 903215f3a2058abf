// Stand-in for the app store's billing service (Google Play billing) under the game's AInAppPurchase
// facade. It answers unpaid: no item is on sale, a purchase is not granted and nothing is owned,
// and there is no store app to rate the game in. Only code among the tests may set it to paid
// (SetPaidForTests); then the items asked about are on sale, and a purchase is granted and owned
// until it is consumed.
using System.Collections.Generic;

namespace StoreBilling
{
    public class StoreItem
    {
        public string Sku;
        public string Title;
        public string Description;
        public string Price;
        public decimal PriceValue;
        public string CurrencyCode;
    }

    public class Purchase
    {
        public string Sku;
        public string Type;
        public string Token;
        public string Data;
    }

    public static class BillingService
    {
        private static bool paid;
        private static int orders;
        private static readonly List<Purchase> owned = new List<Purchase>();

        // For tests only: no start, setting or environment variable calls this.
        public static void SetPaidForTests(bool value)
        {
            paid = value;
        }

        // Unpaid, nothing is on sale; paid (tests), each asked item is, at no stated price.
        public static IList<StoreItem> GetItems(IList<string> skus)
        {
            var items = new List<StoreItem>();
            if (paid)
                foreach (string sku in skus)
                    items.Add(new StoreItem { Sku = sku, Title = sku, Description = string.Empty, Price = string.Empty, CurrencyCode = string.Empty });
            return items;
        }

        public static Purchase Buy(string sku, string type, string developerPayload)
        {
            if (!paid)
                return null;
            orders++;
            string token = "token." + orders;
            var purchase = new Purchase
            {
                Sku = sku,
                Type = type,
                Token = token,
                Data = "{\"orderId\":\"order." + orders + "\",\"productId\":\"" + sku + "\",\"purchaseToken\":\"" + token +
                       "\",\"developerPayload\":\"" + (developerPayload ?? string.Empty).Replace("\"", "\\\"") + "\"}"
            };
            owned.Add(purchase);
            return purchase;
        }

        public static IList<Purchase> GetOwned()
        {
            return new List<Purchase>(owned);
        }

        public static void Consume(string token)
        {
            owned.RemoveAll(p => p.Token == token);
        }

        public static bool HasStoreApp
        {
            get { return false; }
        }

        // Opens the game's page in the store app to rate it; false, as there is none.
        public static bool OpenRatePage()
        {
            return HasStoreApp;
        }
    }
}
