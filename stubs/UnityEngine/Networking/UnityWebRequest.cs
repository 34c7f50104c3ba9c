// Stand-in for UnityEngine.Networking.UnityWebRequest (the Unity engine is not rebuilt): real HTTP
// through System.Net.Http, run in the background; Send returns an AsyncOperation that a coroutine
// waits on until the reply or the connection error is in (its first look waits for them, as frames
// don't follow the wall clock). isError is a connection error (as in
// Unity, an HTTP error status is a reply). The setting UNITY_HOST_MAP (host=scheme://host:port, several
// comma-separated, e.g. coupons.example=http://127.0.0.1:8080) points a host of the code's URLs at
// another server: the URL's scheme, host and port are replaced, its path and query kept.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking {
	public class UnityWebRequest : IDisposable {
		static readonly HttpClient client = new HttpClient();

		readonly string url;
		readonly string method;
		readonly HttpContent content;

		UnityWebRequest(string url, string method, HttpContent content) {
			this.url = url;
			this.method = method;
			this.content = content;
			downloadHandler = new DownloadHandler();
		}

		public static UnityWebRequest Post(string uri, WWWForm formData) { return new UnityWebRequest(uri, "POST", formData.Content()); }

		public bool isError { get; private set; }
		public long responseCode { get; private set; }
		public DownloadHandler downloadHandler { get; private set; }

		public void Dispose() {}	// the reply is managed: nothing native to release

		public AsyncOperation Send() { return new UnityWebRequestAsyncOperation(Run()); }

		async Task Run() {
			try {
				using (var request = new HttpRequestMessage(new HttpMethod(method), MapHost(url)) { Content = content })
				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false)) {
					downloadHandler.data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					responseCode = (long)response.StatusCode;
				}
			}
			catch (Exception) {
				isError = true;
			}
		}

		static string MapHost(string url) {
			string map = Environment.GetEnvironmentVariable("UNITY_HOST_MAP");
			if (string.IsNullOrEmpty(map)) return url;
			var uri = new Uri(url);
			foreach (string entry in map.Split(',')) {
				int eq = entry.IndexOf('=');
				if (eq < 0 || !string.Equals(entry.Substring(0, eq).Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
				var target = new Uri(entry.Substring(eq + 1).Trim());
				return new UriBuilder(uri) { Scheme = target.Scheme, Host = target.Host, Port = target.Port }.Uri.AbsoluteUri;
			}
			return url;
		}
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation {
		readonly Task request;

		internal UnityWebRequestAsyncOperation(Task request) { this.request = request; }

		/// <summary>
		/// This always gives true, after blocking the caller until the request ends, while Unity's
		/// isDone stays false as the request runs.
		/// </summary>
		public override bool isDone { get { request.Wait(); return true; } }
	}

	public class DownloadHandler {
		internal byte[] data;

		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
	}
}
