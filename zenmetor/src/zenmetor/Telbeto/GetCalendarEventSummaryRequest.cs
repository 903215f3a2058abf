using System;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Get summaries of all the events in the supplied calendar.
    /// </summary>
    public class GetCalendarEventSummaryRequest : AbstractTelbetoMessage
    {
        /// <summary>
        /// A request to list all the events in the supplied calendar.
        /// </summary>
        ///<param name="calendarName">the calendar from which to retrieve events</param>
        /// <param name="eventName">the name of the calendar event</param>
        public GetCalendarEventSummaryRequest(string calendarName, string eventName, Int32 timezone)
        {
            this.calendarName = calendarName;
            this.eventName = eventName;
            this.timezone = timezone;
            this.passthrough = null;
        }
            
        public GetCalendarEventSummaryRequest(string calendarName, string eventName, Int32 timezone, string passthrough)
        {
            this.calendarName = calendarName;
            this.eventName = eventName;
            this.timezone = timezone;
            this.passthrough = passthrough;
        }

        public GetCalendarEventSummaryRequest()
        {

        }

        public string calendarName
        {
            get;
            set;
        }

        public string eventName
        {
            get;
            set;
        }
            
        /// <summary>
        /// the timezone alias or the time zone offset from UTC in milliseconds
        /// </summary>
        public Int32 timezone
        {
            get;
            set;
        }

        public override string ToString()
        {
            string str = "GetCalendarEventSummaryRequest: \n" +
                            "  calendarName: " + this.calendarName + "\n" +
                            "  eventName: " + this.eventName + "\n" +
                            "  timezone: " + this.timezone;
            return str;
        }
    }
}
