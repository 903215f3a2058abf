using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetCalendarEventSummariesMessage : TelbetoMessage<GetCalendarEventSummariesRequest, GetCalendarEventSummariesResponse>
    {
        public delegate void OnResponse(GetCalendarEventSummariesMessage message);

        public GetCalendarEventSummariesMessage.OnResponse onResponse;

        public GetCalendarEventSummariesMessage(List<string> calendarNames, List<string> eventNames, long startTime, long endTime, int timezone) : this(new GetCalendarEventSummariesRequest(calendarNames, eventNames, startTime, endTime, timezone))
        {
        }

        public GetCalendarEventSummariesMessage() : this(new GetCalendarEventSummariesRequest())
        {
        }

        public GetCalendarEventSummariesMessage(GetCalendarEventSummariesRequest req) : base(req)
        {
        }

        public void Send(GetCalendarEventSummariesMessage.OnResponse deleg)
        {
            this.onResponse = deleg;
            base.Send();
        }

        public void Send(GetCalendarEventSummariesMessage.OnResponse deleg, float timeout)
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
