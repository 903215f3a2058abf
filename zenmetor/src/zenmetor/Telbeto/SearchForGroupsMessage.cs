using System;

namespace zenmetor.Telbeto
{
    public class SearchForGroupsMessage : TelbetoMessage<SearchForGroupsRequest, SearchForGroupsResponse>
    {
        public delegate void OnResponse(SearchForGroupsMessage message);

        public SearchForGroupsMessage.OnResponse onResponse;

        public SearchForGroupsMessage(SearchForGroupsRequest.SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex) : this(new SearchForGroupsRequest(searchType, searchString, groupType, pageSize, pageIndex))
        {
        }

        public SearchForGroupsMessage(SearchForGroupsRequest.SearchType searchType, String searchString, String groupType, int pageSize, int pageIndex, object lastSearchedGroupKey) : this(new SearchForGroupsRequest(searchType, searchString, groupType, pageSize, pageIndex, lastSearchedGroupKey))
        {
        }

        public SearchForGroupsMessage(SearchForGroupsRequest req) : base(req)
        {
        }

        public void Send(SearchForGroupsMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(SearchForGroupsMessage.OnResponse deleg, float timeout)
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
