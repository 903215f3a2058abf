/*
 * Describes one calendar event: its names, time window, timezone, tags, state, custom data bytes,
 * recurrence range, custom game server routing and the list of recurring occurrences. The full
 * constructor copies every argument into a property, while the empty constructor leaves each
 * property at its default. ToString renders every field on an indented line, which
 * GetCalendarEventSummariesResponse and GetCalendarEventSummaryResponse nest inside their own
 * text.
 */
using System;
using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public  class CalendarEventSummary
    {
        /// <summary>
        /// The parameter order differs from the property order: recurrenceType and the recurrence
        /// range come before startTime and endTime, so positional callers must follow this
        /// signature and not the property layout.
        /// </summary>
        public CalendarEventSummary(string gameId, string calendarName, string eventName, RecurrenceType recurrenceType, long recurrenceStartTime, long recurrenceEndTime,
                long startTime, long endTime, Int32 timezone, List<string> tags, CalendarEventState state, byte[] data, bool notifyCgs,
                string cgsId, string cgsAlias, CalendarEventTransitionState transitionState, List<RecurringEventInstance> instances)
        {
            // Lists and the data array are stored as references, not copied, so later changes to
            // the caller's tags, instances or byte array show through this object.
            this.gameId = gameId;
            this.calendarName = calendarName;
            this.eventName = eventName;
            this.recurrenceType = recurrenceType;
            this.recurrenceStartTime = recurrenceStartTime;
            this.recurrenceEndTime = recurrenceEndTime;
            this.startTime = startTime;
            this.endTime = endTime;
            this.timezone = timezone;
            this.tags = tags;
            this.state = state;
            this.data = data;
            this.notifyCgs = notifyCgs;
            this.cgsId = cgsId;
            this.cgsAlias = cgsAlias;
            this.transitionState = transitionState;
            this.instances = instances;
        }
 
        /// <summary>
        /// Leaves references null, the times and timezone at 0, notifyCgs false and each enum at
        /// its zero value.
        /// </summary>
        public CalendarEventSummary()
        {
 
        }

        public string gameId
        {
            get;
            set;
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
            // With startTime inclusive and endTime exclusive, an event from 1000 to 2000 covers
            // 1000 ms up to 1999 ms, and its length is endTime minus startTime.
            get;
            set;
        }

        /// <summary>
        /// the timezone alias or the time zone offset from UTC in milliseconds
        /// </summary>
        public Int32 timezone
        {
            // One Int32 holds either an alias code or an offset in milliseconds; a five-hour
            // offset is 18,000,000, well inside Int32's range of about 2.1 billion either way.
            get;
            set;
        }

        // tags for grouping calendar events
        public List<string> tags
        {
            get;
            set;
        }

        /// <summary>
        /// the state of the event at a given time
        /// </summary>
        public CalendarEventState state
        {
            get;
            set;
        }

        // custom JSON serialized data
        public byte[] data
        {
            get;
            set;
        }

        public RecurrenceType recurrenceType
        {
            get;
            set;
        }

        /// <summary>
        /// the start time for all recurring event occurrences in millisecnds since the epoch, inclusive
        /// </summary>
        public long recurrenceStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// the end time for all recurring event occurrences in milliseconds since the epoch, inclusive
        /// </summary>
        public long recurrenceEndTime
        {
            // Unlike endTime, this bound is documented as inclusive, so a time equal to
            // recurrenceEndTime still lies inside the recurrence range.
            get;
            set;
        }

        public bool notifyCgs
        {
            get;
            set;
        }

        public string cgsId
        {
            get;
            set;
        }

        public string cgsAlias
        {
            get;
            set;
        }

        public CalendarEventTransitionState transitionState
        {
            get;
            set;
        }
        /// <summary>
        /// Each RecurringEventInstance carries its own id, start and end, tags, state, data and
        /// transition state, separate from this summary's values.
        /// </summary>
        public  List<RecurringEventInstance> instances
        {
            get;
            set;
        }

        public override string ToString()
        {
            string tagsList = string.Empty;
            string instancesList = string.Empty;

            if (tags != null)
            {
                foreach (string tag in tags)
                {
                    // Each tag is followed by a space, so tags "a" and "b" print as "a b " with a
                    // trailing space; a null list prints nothing.
                    tagsList += tag + " ";
                }
            }

            if (instances != null)
            {
                foreach (RecurringEventInstance instance in instances)
                {
                    // Each instance is appended through its ToString plus a newline;
                    // RecurringEventInstance does not override ToString, so each entry shows only
                    // its type name.
                    instancesList += instance + "\n";
                }
            }

            // The data array is concatenated as an object, so it prints as System.Byte[] rather
            // than its bytes, and times print as raw millisecond counts.
            string str = "    gameId: " + this.gameId + "\n" +
                "    calendarName: " + this.calendarName + "\n" +
                "    eventName: " + this.eventName + "\n" +
                "    startTime: " + this.startTime + "\n" +
                "    endTime: " + this.endTime + "\n" +
                "    timezone: " + this.timezone + "\n" +
                "    tags: " + tagsList + "\n" +
                "    state: " + this.state + "\n" +
                "    data: " + this.data + "\n" +
                "    recurrenceType: " + this.recurrenceType + "\n" +
                "    recurrenceStartTime: " + this.recurrenceStartTime + "\n" +
                "    recurrenceEndTime: " + this.recurrenceEndTime + "\n" +
                "    notifyCgs: " + this.notifyCgs + "\n" +
                "    cgsId: " + this.cgsId + "\n" +
                "    cgsAlias: " + this.cgsAlias + "\n" +
                "    transitionState: " + this.transitionState + "\n" +
                "    instances: " + instancesList + "\n"; 
            return str;
        }
    }
}
