/*
 * Sends analytics events on to registered callbacks. Delegates added through
 * AddEventRecieveDelegate go into a list that OnAwake creates, and TriggerEvent calls each one in
 * the order it was added, passing the same name and data. A delegate added twice is called twice.
 * The list exists only after OnAwake, so registering or triggering must come after it.
 */
using System.Collections.Generic;

namespace pellaNo.Analytics
{
    public class gtAnalyticsManager : pellaNo.Objects.gtStaticComponent<gtAnalyticsManager>
    {
        public delegate void EventReceiveCb(string eventName, Dictionary<string, string> eventData);

        private List<EventReceiveCb> eventReceiveCallbacks;

        public void AddEventRecieveDelegate(EventReceiveCb callback)
        {
            eventReceiveCallbacks.Add(callback);
        }

        public void TriggerEvent(string eventName, Dictionary<string, string> eventData)
        {
            for (int i = 0; i < eventReceiveCallbacks.Count; ++i)
            {
                eventReceiveCallbacks[i](eventName, eventData);
            }
        }

        protected override void OnAwake()
        {
            eventReceiveCallbacks = new List<EventReceiveCb>();
        }
    }
}
