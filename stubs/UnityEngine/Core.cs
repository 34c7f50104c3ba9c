// Stand-in for Unity's core services (the Unity engine is not rebuilt): Time advanced by the host's
// frames, Debug logging to the console, Application as a device build, PlayerPrefs persisted to a
// file, Resources served by the game's start, SceneManager, Screen, SystemInfo, Input and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		static float deltaTime_, sceneStart;
		static bool inFixedStep;
		public static float time { get; private set; }
		public static float fixedTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : deltaTime_; } }
		/// <summary>
		/// Returns the unsmoothed deltaTime in this stub, while Unity's smoothDeltaTime is a
		/// smoothed value over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return time - sceneStart; } }

		internal static void Reset() {
			time = fixedTime = unscaledTime = realtimeSinceStartup = deltaTime_ = sceneStart = 0f;
			frameCount = 0; timeScale = 1f; inFixedStep = false;
		}
		internal static void BeginFrame(float dt) {
			frameCount++;
			unscaledTime += dt;
			realtimeSinceStartup += dt;
			deltaTime_ = dt * timeScale;
			time += deltaTime_;
		}
		internal static void BeginFixedStep() { inFixedStep = true; fixedTime += fixedDeltaTime; }
		internal static void EndFixedStep() { inFixedStep = false; }
		internal static void SceneLoaded() { sceneStart = time; }
	}

	public enum LogType { Error, Warning, Log, Exception }

	public static class Debug {
		/// <summary>
		/// Always false in this stub; Unity gives true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
		static void Write(LogType type, object message) {
			string text = message == null ? "Null" : message.ToString();
			string prefix = type == LogType.Log ? "" : type.ToString().ToUpperInvariant() + ": ";
			if (Application.logToConsole) Console.WriteLine(prefix + text);
			Application.RaiseLog(text, type);
		}
	}

	public enum RuntimePlatform { LinuxPlayer = 13, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void LowMemoryCallback();
		public static event LogCallback logMessageReceived;
		public static event LowMemoryCallback lowMemory;
		/// <summary>The stand-in prints every log line unless a host turns it off.</summary>
		public static bool logToConsole = true;

		public static bool isEditor { get { return false; } }
		/// <summary>
		/// The platform and version are fixed values here, whereas Unity reports the running
		/// platform and the version from the player settings.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.matchy.game"; } }
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".matchy");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		/// <summary>
		/// Only prints the address to the console; Unity hands it to the device to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// The stack trace argument is always empty in this stub, whereas Unity can pass the trace
		/// of the logged message.
		/// </summary>
		internal static void RaiseLog(string text, LogType type) { logMessageReceived?.Invoke(text, "", type); }
		/// <summary>The device's low-memory warning (a host's command).</summary>
		public static void RaiseLowMemory() { lowMemory?.Invoke(); }
		internal static void Reset() { lowMemory = null; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, string> Values {
			get {
				string path = FilePath;
				if (values == null || loadedFrom != path) {
					values = new Dictionary<string, string>();
					loadedFrom = path;
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
		/// <summary>
		/// Each SetInt, SetString and DeleteKey rewrites the whole file at once here, whereas Unity
		/// writes to disk on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void Save() {
			File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
		}
	}

	public static class Resources {
		/// <summary>What the game holds under a path: the host sets it to the game's start.</summary>
		public static Func<string, Object> Provider;
		public static Object Load(string path) { return Provider == null ? null : Provider(path); }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		/// <summary>
		/// The returned operation never sets isDone, so a coroutine that yields on it never
		/// resumes; Unity's operation completes once unloading ends.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		/// <summary>
		/// An empty body here, so nothing is released, unlike Unity.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
	}

	public static class Screen {
		public static int width { get; private set; } = 1080;
		public static int height { get; private set; } = 1920;
		/// <summary>The device turns (a host's command): width and height swap and the root canvases hear it.</summary>
		public static void Rotate() {
			(width, height) = (height, width);
			foreach (GameObject root in Runtime.Roots())
				if (root.GetComponent<Canvas>() != null) root.SendMessage("OnRectTransformDimensionsChange", SendMessageOptions.DontRequireReceiver);
		}
		internal static void Reset() { width = 1080; height = 1920; }
	}

	public static class SystemInfo {
		/// <summary>
		/// A fixed string here instead of the device's model.
		/// </summary>
		public static string deviceModel { get { return "Stand-in device"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}
	public sealed class DisallowMultipleComponent : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
	/// <summary>
	/// The header text is dropped here; Unity's HeaderAttribute keeps it in its header field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
	/// <summary>
	/// Min and max are dropped here; Unity's RangeAttribute keeps them in its min and max fields.
	/// </summary>
	public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) { Runtime.RequestScene(sceneName); }
	}
}
