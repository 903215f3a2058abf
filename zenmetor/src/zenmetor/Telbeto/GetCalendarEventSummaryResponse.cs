namespace zenmetor.Telbeto
{
    public class GetCalendarEventSummaryResponse : AbstractTelbetoResponseMessage
    {
        /// <summary>
        /// Create a response to a GetCalendarEventSummaryRequest.  This is a UDP response to the request message.
        /// 
        /// </summary>
        public GetCalendarEventSummaryResponse()
            : base()
        {
        }

        public CalendarEventSummary eventSummary
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "GetCalendarEventSummaryResponse: \n" +
                            "  calendarEventSummary: \n" + eventSummary +
                            "  " + StatusToString();
            return str;
        }
    }
}
