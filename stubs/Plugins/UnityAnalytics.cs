// Stand-in for Unity Analytics (UnityEngine.Analytics): logs each custom event and its parameters to
// the console.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
	public enum AnalyticsResult { Ok }

	public static class Analytics {
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Debug.Log("Unity Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + "}");
			return AnalyticsResult.Ok;
		}
	}
}
