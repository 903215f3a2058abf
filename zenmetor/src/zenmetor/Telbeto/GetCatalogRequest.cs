using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Get products from the catalog.
    ///
    /// Signature: `catalog : (List&lt;String&gt;, List&lt;CatalogSort&gt;?, Int, Int) -> Unit`  
    ///  
    /// `variantCatalogNames` is a list of variant catalog names to return products from.  Values are given
    /// in order of priority and will override products in the base catalog.  
    ///  
    /// `sorting` is used to sort the returned catalog.  The first sort in `sorting` is made with precedence.  
    ///  
    /// `pageIndex` is the page to retrieve the products from.  Page results start at 0.  
    ///  
    /// `productsPerPage` is the amount of products to retrieve from the pageIndex.  Values must be > 0.  
    ///  
    /// **Preconditions:**  
    ///  
    ///  * the player must be authenticated  
    ///  
    /// **Postconditions:**  
    ///  
    ///  * if success, return `GetCatalogResponse` to the client   
    ///  
    /// **Returns:**  
    ///  
    ///  * `[success]`: if the products were successfully gathered  
    ///  * `[failure]`: if an error occurred while getting the catalog  
    ///  
    /// **Listeners:**  
    ///  
    ///  * `[Result]`: receives the `[success]` and `[failure]` responses  
    /// </summary>
    public class GetCatalogRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// Creates a request to get products from a product catalog using a given sort order.
        /// </summary>
        /// <param name="baseCatalogName">the name of the base catalog to return the products from</param>
        /// <param name="variantCatalogNames">the name of the variant catalogs to update the base catalog with</param>
        /// <param name="sorting">the sorting to apply to the returned products</param>
        /// <param name="pageIndex">the page to start returning products from</param>
        /// <param name="productsPerPage">the amount of products to return</param>
        public GetCatalogRequest(string baseCatalogName, List<string> variantCatalogNames, List<CatalogSort> sorting, int pageIndex, int productsPerPage)
        {
            this.baseCatalogName = baseCatalogName;
            this.variantCatalogNames = variantCatalogNames;
            this.sorting = sorting;
            this.pageIndex = pageIndex;
            this.productsPerPage = productsPerPage;
            this.passthrough = null;
        }

        public GetCatalogRequest(string baseCatalogName, List<string> variantCatalogNames, List<CatalogSort> sorting, int pageIndex, int productsPerPage, string passthrough)
        {
            this.baseCatalogName = baseCatalogName;
            this.variantCatalogNames = variantCatalogNames;
            this.sorting = sorting;
            this.pageIndex = pageIndex;
            this.productsPerPage = productsPerPage;
            this.passthrough = passthrough;
        }

        public GetCatalogRequest()
        {

        }

        public string baseCatalogName
        {
            get;
            set;
        }

        public List<string> variantCatalogNames
        {
            get;
            set;
        }

        public List<CatalogSort> sorting
        {
            get;
            set;
        }

        public int pageIndex
        {
            get;
            set;
        }

        public int productsPerPage
        {
            get;
            set;
        }

        public override string ToString()
        {
            string names = string.Empty;
            string sorts = string.Empty;

            if (variantCatalogNames != null)
            {
                foreach (string variantCatalogName in variantCatalogNames)
                {
                    names += variantCatalogName + " ";
                }
            }
            if (sorting != null)
            {
                foreach (CatalogSort catalogSort in sorting)
                {
                    sorts += catalogSort + " ";
                }
            }

            string str = "GetCatalogRequest: \n" +
                "  baseCatalogName: " + baseCatalogName + "\n" +
                "  variantCatalogNames: " + names + "\n" +
                "  sorting: " + sorts + "\n" +
                "  pageIndex: " + pageIndex + "\n" +
                "  productsPerPage: " + productsPerPage + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
