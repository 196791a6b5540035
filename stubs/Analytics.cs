// Stand-in for the engine's analytics service (UnityEngine.Analytics). There is no service to send
// to here: each event is kept, with its values, in a list and written to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<(string name, IDictionary<string, object> values)> events = new List<(string, IDictionary<string, object>)>();

        static Analytics() => Engine.Resetting += events.Clear;

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add((customEventName, eventData));
            Debug.Log("analytics: " + customEventName + " " + string.Join(", ", eventData.Select(v => v.Key + "=" + v.Value)));
        }
    }
}
