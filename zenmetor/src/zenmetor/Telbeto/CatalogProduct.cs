/*
 * Holds one catalog product: its name, a base and a current price each paired with its own
 * currency string, opaque data bytes and a custom ordering number. ToString prints each field on
 * an indented line so GetCatalogResponse can nest it.
 */
using System;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// A product from the catalog.
    /// </summary>
    public class CatalogProduct
    {
        /// <summary>
        /// Prices are plain Int32 values with no unit here, and each has its own currency string,
        /// so base and current prices are kept side by side without any conversion.
        /// </summary>
        public CatalogProduct(string name, Int32 basePrice, string basePriceCurrency, Int32 currentPrice, string currentPriceCurrency,
            byte[] data, int customOrder)
        {
            this.name = name;
            this.basePrice = basePrice;
            this.basePriceCurrency = basePriceCurrency;
            this.currentPrice = currentPrice;
            this.currentPriceCurrency = currentPriceCurrency;
            this.data = data;
            this.customOrder = customOrder;
        }

        public CatalogProduct()
        {

        }

        public string name
        {
            get;
            set;
        }

        public Int32 basePrice
        {
            get;
            set;
        }

        public string basePriceCurrency
        {
            get;
            set;
        }

        public Int32 currentPrice
        {
            get;
            set;
        }

        public string currentPriceCurrency
        {
            get;
            set;
        }

        public byte[] data
        {
            get;
            set;
        }

        public int customOrder
        {
            get;
            set;
        }

        public override string ToString()
        {
            // The data array prints as its type name rather than its bytes, and a null name or
            // currency prints as empty text.
            string str = "    name: " + name + "\n" +
                "    basePrice: " + basePrice + "\n" +
                "    basePriceCurrency: " + basePriceCurrency + "\n" +
                "    currentPrice: " + currentPrice + "\n" +
                "    currentPriceCurrency: " + currentPriceCurrency + "\n" +
                "    data: " + data + "\n" +
                "    customOrder: " + customOrder;
            return str;
        }
    }
}
