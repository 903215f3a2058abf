// Stand-in for the app store's billing service (Google Play billing) under the game's AInAppPurchase
// facade. Each item asked about is on sale at one list price, as a store lists its items whether or
// not the player pays. It answers unpaid: a purchase is not granted and nothing is owned, and there
// is no store app to rate the game in. Only the tests (InternalsVisibleTo Game.Tests) may set it to
// paid (SetPaidForTests); then a purchase is granted and owned until it is consumed.
using System.Collections.Generic;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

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

        // For tests only: internal, so no code but the test assembly can call it.
        internal static void SetPaidForTests(bool value)
        {
            paid = value;
        }

        // Each asked item is on sale, paid or not, at the one price the stand-in knows.
        public static IList<StoreItem> GetItems(IList<string> skus)
        {
            var items = new List<StoreItem>();
            foreach (string sku in skus)
                items.Add(new StoreItem { Sku = sku, Title = sku, Description = string.Empty, Price = "$0.99", PriceValue = 0.99m, CurrencyCode = "USD" });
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
