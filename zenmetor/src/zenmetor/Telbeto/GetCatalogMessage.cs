using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetCatalogMessage : TelbetoMessage<GetCatalogRequest, GetCatalogResponse>
    {
        public delegate void OnResponse(GetCatalogMessage message);

        public GetCatalogMessage.OnResponse onResponse;

        public GetCatalogMessage(string baseCatalogName, List<string> variantCatalogNames, List<CatalogSort> sorting, int pageIndex, int productsPerPage) : this(new GetCatalogRequest(baseCatalogName, variantCatalogNames, sorting, pageIndex, productsPerPage))
        {
        }

        public GetCatalogMessage() : this(new GetCatalogRequest())
        {
        }

        public GetCatalogMessage(GetCatalogRequest req) : base(req)
        {
        }

        public void Send(GetCatalogMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetCatalogMessage.OnResponse deleg, float timeout)
        {
            this.onResponse = deleg;
            base.Send(timeout);
        }

        protected override void CompleteRequest()
        {
            base.CompleteRequest();
            if (this.onResponse != null)
            {
                this.onResponse(this);
            }
        }
    }
}
