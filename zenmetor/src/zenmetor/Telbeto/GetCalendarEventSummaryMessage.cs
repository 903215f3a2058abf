namespace zenmetor.Telbeto
{
    public class GetCalendarEventSummaryMessage : TelbetoMessage<GetCalendarEventSummaryRequest, GetCalendarEventSummaryResponse>
    {
        public delegate void OnResponse(GetCalendarEventSummaryMessage message);

        public GetCalendarEventSummaryMessage.OnResponse onResponse;

        public GetCalendarEventSummaryMessage(string calendarName, string eventName, int timezone) : this(new GetCalendarEventSummaryRequest(calendarName, eventName, timezone))
        {
        }

        public GetCalendarEventSummaryMessage() : this(new GetCalendarEventSummaryRequest())
        {
        }

        public GetCalendarEventSummaryMessage(GetCalendarEventSummaryRequest req) : base(req)
        {
        }

        public void Send(GetCalendarEventSummaryMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetCalendarEventSummaryMessage.OnResponse deleg, float timeout)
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
