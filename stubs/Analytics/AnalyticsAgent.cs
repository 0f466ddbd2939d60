// Stand-in for the analytics SDK (its enums are in src/Analytics): nothing is sent; each event is recorded.
using System.Collections.Generic;

namespace Analytics
{
    public static class AnalyticsAgent
    {
        public static readonly List<(string name, Dictionary<string, string> parameters)> Events = new List<(string, Dictionary<string, string>)>();

        public static EventRecordStatus LogEvent(string eventName, Dictionary<string, string> parameters)
        {
            Events.Add((eventName, parameters));
            return EventRecordStatus.Recorded;
        }
    }
}
