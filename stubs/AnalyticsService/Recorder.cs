// Stand-in for the analytics, attribution and geolocation services under the game's AStats,
// ZenmetorAdjust, PZAndroid, Locator and analytics hooks (Kontagent, Adjust and the like): it
// records each event it is sent, with its fields, in Events.
using System;
using System.Collections.Generic;

namespace AnalyticsService
{
    public class RecordedEvent
    {
        public string Service;
        public string Name;
        public IDictionary<string, object> Fields;
    }

    public static class Recorder
    {
        public static readonly List<RecordedEvent> Events = new List<RecordedEvent>();

        // The id the service keeps for this install.
        public static readonly string DeviceId = Guid.NewGuid().ToString("N");

        public static void Record(string service, string name, IDictionary<string, object> fields)
        {
            Events.Add(new RecordedEvent { Service = service, Name = name, Fields = fields ?? new Dictionary<string, object>() });
        }
    }
}
