// Stand-in for the Flurry Analytics plugin (KHD.FlurryAnalytics): logs each event and its parameters
// to the console.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace KHD {
	public class FlurryAnalytics {
		static readonly FlurryAnalytics instance = new FlurryAnalytics();

		FlurryAnalytics() {}

		public static FlurryAnalytics Instance { get { return instance; } }

		public void LogEventWithParameters(string eventName, Dictionary<string, string> parameters) {
			Debug.Log("Flurry: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
		}
	}
}
