// Stand-in for the Unity engine: Unity's analytics service. An event is printed where Debug.Log prints,
// as one line: "Analytics event: NAME key=value, key=value".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string line = "Analytics event: " + customEventName;
            if (eventData != null && eventData.Count > 0)
            {
                line += " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            }
            Engine.Output.WriteLine(line);
            return AnalyticsResult.Ok;
        }
    }
}
