/*
 * Returns one page of catalog products with the page index and the product and page totals needed
 * to request further pages, plus the inherited status.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Contains the products that were retrieved from the catalogs given in
    /// a request based in the the supplied sorting.
    /// </summary>
    public class GetCatalogResponse : AbstractTelbetoResponseMessage
    {
        public GetCatalogResponse()
            : base()
        {

        }

        public List<CatalogProduct> products
        {
            get;
            set;
        }

        /// <summary>
        /// GetCatalogRequest documents pages as starting at 0, so with 3 total pages the valid
        /// indexes are 0, 1 and 2.
        /// </summary>
        public int pageIndex
        {
            get;
            set;
        }

        public int totalNumberOfPages
        {
            get;
            set;
        }

        public int totalNumberOfProducts
        {
            get;
            set;
        }

        public override string ToString()
        {
            string productList = string.Empty;

            if (products != null)
            {
                foreach (CatalogProduct catalogProduct in products)
                {
                    productList += catalogProduct + "\n";
                }
            }

            // Each product already ends with a newline, so pageIndex starts on its own line; a
            // null products list leaves the products header empty.
            string str = "GetCatalogResponse: \n" +
                "  products: \n" + productList +
                "  pageIndex: " + pageIndex + "\n" +
                "  totalNumberOfPages: " + totalNumberOfPages + "\n" +
                "  totalNumberOfProducts: " + totalNumberOfProducts + "\n" +
                "  " + StatusToString();
            return str;
        }
    }
}
