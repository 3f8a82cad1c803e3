// Stand-in for the Unity engine's UnityEngine.Analytics: no service; events are accepted and dropped.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class AnalyticsEvent
    {
        public static AnalyticsResult Custom(string eventName, IDictionary<string, object> eventData = null) =>
            string.IsNullOrEmpty(eventName) ? AnalyticsResult.InvalidData : AnalyticsResult.Ok;
    }
}
