// Stand-in for Unity Analytics (UnityEngine.Analytics): CustomEvent prints "Analytics: name {k=v,...}"
// and keeps "name {k=v,...}" in Events. Also declares UnityEngine.SocialPlatforms, which the game
// imports but does not use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static readonly List<string> Events = new List<string>();

        public static AnalyticsResult CustomEvent(string customEventName) => CustomEvent(customEventName, null);
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string e = eventData == null ? customEventName : customEventName + " {" + string.Join(",", eventData.Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))) + "}";
            Console.WriteLine("Analytics: " + e);
            Events.Add(e);
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class Namespace { }
}
