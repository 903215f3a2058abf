using System.Collections.Generic;

namespace zenmetor.Telbeto
{
    public class RecurringEventInstance
    {
        public RecurringEventInstance(string eventId, long startTime, long endTime, List<string> tags,
            CalendarEventState state, byte[] data, CalendarEventTransitionState transitionState)
        {
            this.eventId = eventId;
            this.startTime = startTime;
            this.endTime = endTime;
            this.tags = tags;
            this.state = state;
            this.data = data;
            this.transitionState = transitionState;
        }
        public RecurringEventInstance()
        {
        }

        public string eventId
        {
            get;
            set;
        }

        /// <summary>
        /// the event occurrence start time in milliseconds since the epoch, inclusive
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

        /// <summary>
        /// custom JSON serialized data
        /// </summary>
        public byte[] data
        {
            get;
            set;
        }

        /// <summary>
        /// Transition state of the recurring event instance.
        /// </summary>
        public CalendarEventTransitionState transitionState
        {
            get;
            set;
        }
    }
}
