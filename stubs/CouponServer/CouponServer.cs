// Replacement of the game's coupon page (a PHP page over MySQL, not in the repository): a small HTTP
// server on 127.0.0.1 answering POST /redeem_coupon.php with the form field coupon_code. The coupons
// come from a data file (coupons.tsv: code<TAB>reward, the reward "coins,emeralds,lives,dreamkeys,levels"
// that CouponRedeemer parses); a known code answers its reward once, anything else "redeem failed".
// Which codes were used is kept while the server runs.
//   dotnet run --project stubs/CouponServer [-- PORT [DATAFILE]]   (or COUPON_SERVER_PORT / COUPON_SERVER_DATA)
// PORT 0 or none: a free port. Tests start it in-process: CouponServer.Start(0, CouponServer.DefaultDataFile).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public sealed class CouponServer : IDisposable {
	readonly HttpListener listener = new HttpListener();
	readonly Dictionary<string, string> rewards = new Dictionary<string, string>();
	readonly HashSet<string> used = new HashSet<string>();

	public int Port { get; private set; }
	public string Url { get { return "http://127.0.0.1:" + Port; } }
	public static string DefaultDataFile { get { return Path.Combine(AppContext.BaseDirectory, "coupons.tsv"); } }

	public static CouponServer Start(int port, string dataFile) { return new CouponServer(port, dataFile); }

	CouponServer(int port, string dataFile) {
		foreach (string line in File.ReadAllLines(dataFile)) {
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			string[] columns = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
			rewards[columns[0]] = columns.Length > 1 ? columns[1].Trim() : "";
		}
		Port = port != 0 ? port : FreePort();
		listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	static int FreePort() {
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	async Task Serve() {
		while (listener.IsListening) {
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			try { Answer(context); }
			catch (Exception e) { Console.Error.WriteLine("coupon server: " + e.Message); }
		}
	}

	void Answer(HttpListenerContext context) {
		HttpListenerRequest request = context.Request;
		int status = 200;
		string reply;
		if (request.Url.AbsolutePath != "/redeem_coupon.php") {
			status = 404;
			reply = "Not Found";
		} else {
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
			string code = request.HttpMethod == "POST" ? FormField(body, "coupon_code") : null;
			reply = Redeem(code);
			Console.WriteLine("coupon " + code + ": " + reply);
		}
		byte[] bytes = Encoding.UTF8.GetBytes(reply);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/html; charset=UTF-8";
		context.Response.ContentLength64 = bytes.Length;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	public string Redeem(string code) {
		lock (used) {
			if (code != null && rewards.TryGetValue(code, out string reward) && used.Add(code)) return reward;
			return "redeem failed";
		}
	}

	static string FormField(string body, string name) {
		foreach (string pair in body.Split('&')) {
			int eq = pair.IndexOf('=');
			if (eq < 0) continue;
			if (Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' ')) == name) {
				return Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
			}
		}
		return null;
	}

	public void Stop() {
		if (!listener.IsListening) return;
		listener.Stop();
		listener.Close();
	}

	public void Dispose() { Stop(); }

	static void Main(string[] args) {
		string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("COUPON_SERVER_PORT");
		string dataFile = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("COUPON_SERVER_DATA");
		CouponServer server = Start(string.IsNullOrEmpty(port) ? 0 : int.Parse(port), string.IsNullOrEmpty(dataFile) ? DefaultDataFile : dataFile);
		Console.WriteLine("Coupon server listening on " + server.Url + " (UNITY_HOST_MAP=coupons.example=" + server.Url + ")");
		Thread.Sleep(Timeout.Infinite);
	}
}
