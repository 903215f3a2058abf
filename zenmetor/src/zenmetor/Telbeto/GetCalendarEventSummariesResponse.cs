/*
 * Returns the calendar event summaries found by a range query together with the inherited status.
 * ToString appends each summary's indented text on its own line, and a null events list yields an
 * empty section rather than an exception.
 */
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class GetCalendarEventSummariesResponse : AbstractTelbetoResponseMessage
    {
        public GetCalendarEventSummariesResponse()
            : base()
        {

        }

        public List<CalendarEventSummary> events
        {
            get;
            set;
        }

        public override string ToString()
        {
            string eventsList = string.Empty;

            if (events != null)
            {
                foreach (CalendarEventSummary calendarEventSummary in events)
                {
                    eventsList += calendarEventSummary + "\n";
                }
            }

            string str = "GetCalendarEventSummariesResponse: \n" +
                "  events: \n" + eventsList +
                "  " + StatusToString();
            return str;
        }
    }
}
