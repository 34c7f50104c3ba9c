// Stand-in for the GameSparks SDK and the game's GameSparks server (a game's server, not rebuilt):
// GS, GSData, the requests the game sends, their responses and NewHighScoreMessage. Each request
// answers through its callback (as the SDK does: in a later frame, on the main thread) with a response computed
// from what was sent and the clock by GameSparksServer below: device authentication registers the
// device's player (the same user for the same device) with the display name sent, the events "GetServerTime",
// "GetGroupAndTime" and "UpdateScore" run the weekly tourney, and a leaderboard holds the scores submitted.
// The server keeps its state (users by device and auth token, display names, groups by time key, leaderboard
// entries) in the JSON file gamesparks.json in the save folder (Application.persistentDataPath, beside
// PlayerPrefs), read and written at each request, so it lasts from one run of the player to the next. The
// device's id and the player's auth token are kept in PlayerPrefs, as the device and the real SDK keep them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using GameSparks.Api.Messages;
using GameSparks.Api.Responses;
using UnityEngine;

namespace GameSparks.Core {
	public static class GS {
		const string authTokenKey = "gamesparks.authtoken";
		const string deviceIdKey = "gamesparks.deviceid";
		static bool connected = true;

		public static Action<bool> GameSparksAvailable;

		public static bool Available { get { return connected; } }
		public static bool Authenticated { get { return GameSparksServer.UserOf(AuthToken) != null; } }

		public static void Reconnect() {
			connected = false;
			Raise(GameSparksAvailable, false);
			connected = true;
			Raise(GameSparksAvailable, true);
		}

		internal static string AuthToken {
			get { return PlayerPrefs.GetString(authTokenKey); }
			set { PlayerPrefs.SetString(authTokenKey, value); PlayerPrefs.Save(); }
		}

		// the device's id, which the real SDK takes from the device (the game sends none): made once for the save folder
		internal static string DeviceId {
			get {
				if (!PlayerPrefs.HasKey(deviceIdKey)) PlayerPrefs.SetString(deviceIdKey, Guid.NewGuid().ToString("N"));
				return PlayerPrefs.GetString(deviceIdKey);
			}
		}

		// raises a static SDK event; subscribers destroyed with their scene are left out
		internal static void Raise<T>(Action<T> handlers, T arg) {
			if (handlers == null) return;
			foreach (Action<T> handler in handlers.GetInvocationList()) {
				if (handler.Target is UnityEngine.Object o && o == null) continue;
				handler(arg);
			}
		}
	}

	// the SDK's GameSparksUnity object: it hands each response to its callback in its Update
	internal class GSDispatcher : MonoBehaviour {
		static GSDispatcher instance;
		readonly List<Action> responses = new List<Action>();

		internal static void Deliver(Action response) {
			if (!instance) {
				var go = new GameObject("GameSparks");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<GSDispatcher>();
			}
			instance.responses.Add(response);
		}

		void Update() {
			Action[] due = responses.ToArray();
			responses.Clear();
			foreach (Action response in due) response();
		}
	}

	public class GSData {
		readonly IDictionary<string, object> data;

		public GSData() : this(new Dictionary<string, object>()) {}
		public GSData(IDictionary<string, object> data) { this.data = data; }

		public long? GetLong(string key) { return data.TryGetValue(key, out object v) && v != null ? Convert.ToInt64(v) : (long?)null; }
		public int? GetInt(string key) { return data.TryGetValue(key, out object v) && v != null ? Convert.ToInt32(v) : (int?)null; }
		public override string ToString() { return JsonSerializer.Serialize(data); }
	}

	// Not part of the SDK: the game's server (its cloud code and leaderboards), its state in gamesparks.json in the save folder.
	public static class GameSparksServer {
		/// <summary>Tests only: shifts the server's clock (e.g. a week on, so the running tourney ends).</summary>
		public static TimeSpan ClockOffset;

		const long tourneySeconds = 7 * 24 * 3600;     // one tourney a week,
		const long firstMonday = 4 * 24 * 3600;        // from Monday 00:00 UTC (1970-01-05)
		const int groupSize = 50;

		class Entry { public string userId; public long score, highestLevel, when; }

		class State {
			public Dictionary<string, string> devices = new Dictionary<string, string>();        // device id -> user id
			public Dictionary<string, string> users = new Dictionary<string, string>();          // auth token -> user id
			public Dictionary<string, string> displayNames = new Dictionary<string, string>();   // user id -> display name
			public Dictionary<long, List<string>> groups = new Dictionary<long, List<string>>(); // time key -> players by joining order
			public Dictionary<string, List<Entry>> leaderboards = new Dictionary<string, List<Entry>>();
			public long sequence;
		}

		static readonly JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "gamesparks.json"); } }

		static State Load() { return File.Exists(FilePath) ? JsonSerializer.Deserialize<State>(File.ReadAllText(FilePath), json) : new State(); }
		static void Save(State state) { File.WriteAllText(FilePath, JsonSerializer.Serialize(state, json)); }

		internal static string UserOf(string authToken) { return UserOf(Load(), authToken); }

		static string UserOf(State state, string authToken) {
			return !string.IsNullOrEmpty(authToken) && state.users.TryGetValue(authToken, out string userId) ? userId : null;
		}

		static string NewId() { return Guid.NewGuid().ToString("N").Substring(0, 24); }
		static GSData Error(string key, string value) { return new GSData(new Dictionary<string, object> { { key, value } }); }
		static GSData NotAuthorized() { return Error("authentication", "NOTAUTHORIZED"); }

		internal static AuthenticationResponse DeviceAuthentication(string deviceId, string displayName) {
			State state = Load();
			if (!state.devices.TryGetValue(deviceId, out string userId)) state.devices[deviceId] = userId = NewId();
			string authToken = NewId();
			state.users[authToken] = userId;
			state.displayNames[userId] = displayName;
			Save(state);
			return new AuthenticationResponse(null, userId, authToken);
		}

		internal static ChangeUserDetailsResponse ChangeUserDetails(string authToken, string displayName) {
			State state = Load();
			string userId = UserOf(state, authToken);
			if (userId == null) return new ChangeUserDetailsResponse(NotAuthorized());
			if (displayName != null) state.displayNames[userId] = displayName;
			Save(state);
			return new ChangeUserDetailsResponse(null);
		}

		internal static LogEventResponse LogEvent(string authToken, string eventKey, IDictionary<string, object> attributes) {
			State state = Load();
			string userId = UserOf(state, authToken);
			if (userId == null) return new LogEventResponse(NotAuthorized(), null);

			long now = DateTimeOffset.UtcNow.Add(ClockOffset).ToUnixTimeSeconds();
			long timeKey = now - (now - firstMonday) % tourneySeconds;
			var scriptData = new Dictionary<string, object>();
			switch (eventKey) {
				case "GetServerTime":
					scriptData["TimeStamp"] = timeKey;
					scriptData["Secs"] = timeKey + tourneySeconds - now;
					break;
				case "GetGroupAndTime":
					if (!state.groups.TryGetValue(timeKey, out List<string> players)) state.groups[timeKey] = players = new List<string>();
					if (!players.Contains(userId)) players.Add(userId);
					scriptData["GroupID"] = 1 + players.IndexOf(userId) / groupSize;
					scriptData["TimeKey"] = timeKey;
					break;
				case "UpdateScore":
					if (!attributes.TryGetValue("Partition", out object partition) || !attributes.TryGetValue("Score", out object score)) {
						return new LogEventResponse(Error("Score", "REQUIRED"), null);
					}
					string shortCode = "TourneyLeaderboard.Partition." + partition;
					if (!state.leaderboards.TryGetValue(shortCode, out List<Entry> entries)) state.leaderboards[shortCode] = entries = new List<Entry>();
					Entry entry = entries.FirstOrDefault(e => e.userId == userId);
					if (entry == null) entries.Add(entry = new Entry { userId = userId, when = ++state.sequence });
					long added = Convert.ToInt64(score);
					entry.score += added;
					if (attributes.TryGetValue("HighestLevel", out object level)) entry.highestLevel = Convert.ToInt64(level);
					if (added > 0) {
						entry.when = ++state.sequence;
						GS.Raise(NewHighScoreMessage.Listener, new NewHighScoreMessage());
					}
					break;
				default:
					return new LogEventResponse(Error("eventKey", "INVALID"), null);
			}
			Save(state);
			return new LogEventResponse(null, new GSData(scriptData));
		}

		internal static LeaderboardDataResponse LeaderboardData(string authToken, string shortCode, long entryCount) {
			State state = Load();
			if (UserOf(state, authToken) == null) return new LeaderboardDataResponse(NotAuthorized(), null);
			if (!state.leaderboards.TryGetValue(shortCode, out List<Entry> entries)) entries = new List<Entry>();
			var data = entries.OrderByDescending(e => e.score).ThenBy(e => e.when).Take((int)entryCount)
				.Select((e, i) => new LeaderboardDataResponse._LeaderboardData(i + 1, state.displayNames[e.userId], e.userId,
					new Dictionary<string, object> { { "Score", e.score }, { "HighestLevel", e.highestLevel } }))
				.ToList();
			return new LeaderboardDataResponse(null, data);
		}
	}
}

namespace GameSparks.Api.Requests {
	using GameSparks.Core;

	public class DeviceAuthenticationRequest {
		string displayName;

		public DeviceAuthenticationRequest SetDisplayName(string displayName) { this.displayName = displayName; return this; }

		public void Send(Action<AuthenticationResponse> callback) {
			AuthenticationResponse response = GameSparksServer.DeviceAuthentication(GS.DeviceId, displayName);
			GSDispatcher.Deliver(() => {
				if (!response.HasErrors) GS.AuthToken = response.authToken;
				callback?.Invoke(response);
			});
		}
	}

	public class ChangeUserDetailsRequest {
		string displayName;

		public ChangeUserDetailsRequest SetDisplayName(string displayName) { this.displayName = displayName; return this; }

		public void Send(Action<ChangeUserDetailsResponse> callback) {
			ChangeUserDetailsResponse response = GameSparksServer.ChangeUserDetails(GS.AuthToken, displayName);
			GSDispatcher.Deliver(() => callback?.Invoke(response));
		}
	}

	public class LogEventRequest {
		string eventKey;
		readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

		public LogEventRequest SetEventKey(string eventKey) { this.eventKey = eventKey; return this; }
		public LogEventRequest SetEventAttribute(string key, string value) { attributes[key] = value; return this; }
		public LogEventRequest SetEventAttribute(string key, long value) { attributes[key] = value; return this; }

		public void Send(Action<LogEventResponse> callback) {
			LogEventResponse response = GameSparksServer.LogEvent(GS.AuthToken, eventKey, attributes);
			GSDispatcher.Deliver(() => callback?.Invoke(response));
		}
	}

	public class LeaderboardDataRequest {
		string shortCode;
		long entryCount;

		public LeaderboardDataRequest SetLeaderboardShortCode(string shortCode) { this.shortCode = shortCode; return this; }
		public LeaderboardDataRequest SetEntryCount(long entryCount) { this.entryCount = entryCount; return this; }

		public void Send(Action<LeaderboardDataResponse> callback) {
			LeaderboardDataResponse response = GameSparksServer.LeaderboardData(GS.AuthToken, shortCode, entryCount);
			GSDispatcher.Deliver(() => callback?.Invoke(response));
		}
	}
}

namespace GameSparks.Api.Responses {
	using GameSparks.Core;

	public class GSTypedResponse {
		internal GSTypedResponse(GSData errors, GSData scriptData) { Errors = errors; ScriptData = scriptData; }

		public bool HasErrors { get { return Errors != null; } }
		public GSData Errors { get; private set; }
		public GSData ScriptData { get; private set; }
	}

	public class AuthenticationResponse : GSTypedResponse {
		internal readonly string authToken;

		internal AuthenticationResponse(GSData errors, string userId, string authToken) : base(errors, null) {
			UserId = userId;
			this.authToken = authToken;
		}

		public string UserId { get; private set; }
	}

	public class ChangeUserDetailsResponse : GSTypedResponse {
		internal ChangeUserDetailsResponse(GSData errors) : base(errors, errors == null ? new GSData() : null) {}
	}

	public class LogEventResponse : GSTypedResponse {
		internal LogEventResponse(GSData errors, GSData scriptData) : base(errors, scriptData) {}
	}

	public class LeaderboardDataResponse : GSTypedResponse {
		internal LeaderboardDataResponse(GSData errors, List<_LeaderboardData> data) : base(errors, null) {
			Data = data ?? new List<_LeaderboardData>();
		}

		public IEnumerable<_LeaderboardData> Data { get; private set; }

		public class _LeaderboardData {
			internal _LeaderboardData(long rank, string userName, string userId, IDictionary<string, object> jsonData) {
				Rank = rank;
				UserName = userName;
				UserId = userId;
				JSONData = jsonData;
			}

			public long? Rank { get; private set; }
			public string UserName { get; private set; }
			public string UserId { get; private set; }
			public IDictionary<string, object> JSONData { get; private set; }
		}
	}
}

namespace GameSparks.Api.Messages {
	public class NewHighScoreMessage {
		public static Action<NewHighScoreMessage> Listener;

		internal NewHighScoreMessage() {}
	}
}
