// Stand-in for Firebase Analytics (Firebase.Analytics): logs each event to the console.
using UnityEngine;

namespace Firebase.Analytics {
	public static class FirebaseAnalytics {
		public static void LogEvent(string name) {
			Debug.Log("Firebase Analytics: " + name);
		}
	}
}
