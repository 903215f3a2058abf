using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    /// <summary>
    /// Get a list of calendar events that lie between the startTime and endTime.
    /// 
    /// Recurring events are collapsed into a single event unless a particular
    /// occurrence has been modified. In this case, a separate event entry
    /// will be displayed for that occurrence.
    /// </summary>
    public class GetCalendarEventSummariesRequest : AbstractTelbetoMessage
    {
        public GetCalendarEventSummariesRequest(List<string> calendarNames, List<string> eventNames, long startTime,
                long endTime, Int32 timezone)
        {
            this.calendarNames = calendarNames;
            this.eventNames = eventNames;
            this.timezone = timezone;
            this.startTime = startTime;
            this.endTime = endTime;
            this.passthrough = null;
        }

        public GetCalendarEventSummariesRequest(List<string> calendarNames, List<string> eventNames, long startTime,
                long endTime, Int32 timezone, string passthrough)
        {
            this.calendarNames = calendarNames;
            this.eventNames = eventNames;
            this.timezone = timezone;
            this.startTime = startTime;
            this.endTime = endTime;
            this.passthrough = passthrough;
        }

        public GetCalendarEventSummariesRequest()
        {

        }
            
        public List<string> calendarNames
        {
            get;
            set;
        }

        public List<string> eventNames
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

        /// <summary>
        /// the event start time in milliseconds since the epoch, inclusive
        /// </summary>
        public long startTime
        {
            get;
            set;
        }

        /// <summary>
        /// the event end time in milliseconds since the epoch, exclusive
        /// </summary>
        public long endTime
        {
            get;
            set;
        }

        public override string ToString()
        {
            string calendarNamesList = string.Empty;
            string eventNamesList = string.Empty;

            if (calendarNames != null)
            {
                foreach (string calendarName in calendarNames)
                {
                    calendarNamesList += calendarName + " ";
                }
            }

            if (eventNames != null)
            {
                foreach (string eventName in eventNames)
                {
                    eventNamesList += eventName + " ";
                }
            }

            string str = "GetCalendarEventSummariesRequest: \n" +
                "  calendarNames: " + calendarNamesList + "\n" +
                "  eventNames: " + eventNamesList + "\n" +
                "  startTime: " + startTime + "\n" +
                "  endTime: " + endTime + "\n" +
                "  timezone: " + timezone + "\n" +
                "  passthrough: " + passthrough;
            return str;
        }
    }
}
