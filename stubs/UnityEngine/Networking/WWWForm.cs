// Stand-in for UnityEngine.WWWForm (the Unity engine is not rebuilt): form fields sent by
// UnityWebRequest.Post as application/x-www-form-urlencoded.
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {
	public class WWWForm {
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
	}
}
