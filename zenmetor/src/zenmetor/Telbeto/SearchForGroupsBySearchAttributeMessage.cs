using System;

namespace zenmetor.Telbeto
{
    public class SearchForGroupsBySearchAttributeMessage : TelbetoMessage<SearchForGroupsBySearchAttributeRequest, SearchForGroupsBySearchAttributeResponse>
    {
        public delegate void OnResponse(SearchForGroupsBySearchAttributeMessage message);

        public SearchForGroupsBySearchAttributeMessage.OnResponse onResponse;

        public SearchForGroupsBySearchAttributeMessage(SearchForGroupsBySearchAttributeRequest.SearchType searchType, String searchString, String groupType, int pageSize, String lastSearchedGroupKey) : this(new SearchForGroupsBySearchAttributeRequest(searchType, searchString, groupType, pageSize, lastSearchedGroupKey))
        {
        }

        public SearchForGroupsBySearchAttributeMessage(SearchForGroupsBySearchAttributeRequest req) : base(req)
        {
        }

        public void Send(SearchForGroupsBySearchAttributeMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SearchForGroupsBySearchAttributeMessage.OnResponse deleg, float timeout)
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

        protected override bool ValidateRequest()
        {
            return this.request.searchString != null && this.request.groupType != null;
        }
    }
}
