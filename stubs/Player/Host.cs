// Stand-in for the Unity player (the host program; not rebuilt): boots the game's start, runs frames
// of 1/30 s and carries out the player's commands (wait, tap, tapat, type, screen, rotate, lowmemory,
// quit). The tests drive the game through the same class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

public class Host {
	/// <summary>
	/// Every frame here lasts exactly 1/30 s, whereas the Unity player's frame time varies with the
	/// device and load, so Wait turns seconds into a whole number of these frames, with at least
	/// one frame.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	readonly TextWriter output;

	public Host(TextWriter output) {
		this.output = output;
		Runtime.Reset();
		ForgetSubscriptions();
		GameStart.Boot();
	}

	// as a new process: the game's and the plugins' static events hold no one, and the plugins' singletons are as new
	static void ForgetSubscriptions() {
		const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic;
		Assembly plugins = typeof(GameSparks.Core.GS).Assembly;
		foreach (Assembly asm in new[] { typeof(GameStart).Assembly, plugins })
			foreach (Type type in asm.GetTypes())
				foreach (FieldInfo f in type.GetFields(all | BindingFlags.Static)) {
					if (f.IsLiteral) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) { if (!f.IsInitOnly) f.SetValue(null, null); }
					else if (asm == plugins && f.FieldType == type && !typeof(UnityEngine.Object).IsAssignableFrom(type))
						foreach (FieldInfo e in type.GetFields(all | BindingFlags.Instance))
							e.SetValue(f.GetValue(null), e.FieldType.IsValueType ? Activator.CreateInstance(e.FieldType) : null);
				}
	}

	public void Wait(float seconds) {
		int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
		for (int i = 0; i < frames; i++) Runtime.Frame(FrameTime);
	}

	public GameObject Find(string path) {
		GameObject found = null;
		IEnumerable<Transform> level = Runtime.Roots().Select(g => g.transform);
		foreach (string part in path.Split('/')) {
			string name = part;
			int index = 0;
			int open = part.LastIndexOf('[');
			if (open > 0 && part.EndsWith("]")) {
				name = part.Substring(0, open);
				index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
			}
			Transform t = level.Where(c => c.name == name).ElementAtOrDefault(index);
			if (t == null) return null;
			found = t.gameObject;
			level = t.Cast<Transform>();
		}
		return found;
	}

	public void Tap(GameObject target) {
		Camera cam = Camera.main;
		Vector3 screen = cam != null ? cam.WorldToScreenPoint(target.transform.position) : Vector3.zero;
		Input.Press(screen, target);
		Runtime.Frame(FrameTime);
		Input.Release();
		Runtime.Frame(FrameTime);
	}

	public GameObject TopmostColliderAt(float x, float y) {
		return Physics2D.OverlapPointAll(new Vector2(x, y))
			.Where(c => c.gameObject.activeInHierarchy)
			.OrderBy(c => c.transform.position.z)
			.Select(c => c.gameObject)
			.FirstOrDefault();
	}

	public void TapAt(float x, float y) {
		GameObject target = TopmostColliderAt(x, y);
		Camera cam = Camera.main;
		Vector3 screen = cam != null ? cam.WorldToScreenPoint(new Vector3(x, y, 0f)) : Vector3.zero;
		Input.Press(screen, target);
		Runtime.Frame(FrameTime);
		Input.Release();
		Runtime.Frame(FrameTime);
	}

	public void Type(GameObject target, string text) {
		var field = target.GetComponent<TMPro.TMP_InputField>();
		// The text is set and onEndEdit is raised at once, with no keyboard, focus or typing in
		// between; in TextMeshPro, setting text from code does not raise onEndEdit, so that call
		// stands in for the player finishing the edit.
		field.text = text;
		field.onEndEdit.Invoke(text);
		Runtime.Frame(FrameTime);
	}

	public string Screen() {
		var sb = new StringBuilder();
		foreach (GameObject root in Runtime.Roots()) Describe(root.transform, PathPart(root.transform), sb);
		return sb.ToString();
	}

	static string PathPart(Transform t) {
		IEnumerable<Transform> siblings = t.parent != null ? t.parent.Cast<Transform>() : Runtime.Roots().Select(g => g.transform);
		var same = siblings.Where(s => s.name == t.name).ToList();
		return same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
	}

	static void Describe(Transform t, string path, StringBuilder sb) {
		if (!t.gameObject.activeInHierarchy) return;
		Vector3 p = t.position;
		sb.Append(path).Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y));
		var sr = t.GetComponent<SpriteRenderer>();
		if (sr != null && sr.enabled && sr.sprite != null) sb.Append(" sprite=").Append(sr.sprite.name);
		var img = t.GetComponent<UnityEngine.UI.Image>();
		if (img != null && img.enabled && img.sprite != null) sb.Append(" sprite=").Append(img.sprite.name);
		string text = t.GetComponent<TMPro.TMP_Text>()?.text ?? t.GetComponent<TextMesh>()?.text;
		if (!string.IsNullOrEmpty(text)) sb.Append(" text=\"").Append(text.Replace("\n", "\\n")).Append('"');
		var slider = t.GetComponent<UnityEngine.UI.Slider>();
		if (slider != null) sb.Append(string.Format(CultureInfo.InvariantCulture, " value={0:0.##}", slider.value));
		var toggle = t.GetComponent<UnityEngine.UI.Toggle>();
		if (toggle != null) sb.Append(toggle.isOn ? " on" : " off");
		if (t.GetComponents<Component>().Any(c => c is IEventSystemHandler && (!(c is Behaviour b) || b.enabled))) sb.Append(" [tap]");
		sb.AppendLine();
		foreach (Transform child in t.Cast<Transform>().ToArray()) Describe(child, path + "/" + PathPart(child), sb);
	}

	/// <summary>Carries out one command line; false on quit.</summary>
	public bool Run(string line) {
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		switch (words[0]) {
			case "wait":
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "tap": {
				string path = line.Trim().Substring(4).Trim();
				GameObject go = Find(path);
				if (go == null) output.WriteLine("no object at " + path);
				else Tap(go);
				break;
			}
			case "tapat":
				TapAt(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "type": {
				GameObject go = Find(words[1]);
				if (go == null) output.WriteLine("no object at " + words[1]);
				else Type(go, words.Length > 2 ? words[2] : "");
				break;
			}
			case "screen":
				output.Write(Screen());
				break;
			case "rotate":
				UnityEngine.Screen.Rotate();
				break;
			case "lowmemory":
				Application.RaiseLowMemory();
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	public static void Main(string[] args) {
		if (args.Length > 0 && args[0] == "--validate-levels") {
			// the developer's tool: the level validation on the running "Game" scene
			new Host(Console.Out).Wait(1f);
			new GameObject("LevelValidation").AddComponent<LevelValidation>().ValidateAllGoals();
			return;
		}
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		var host = new Host(Console.Out);
		string line;
		while ((line = input.ReadLine()) != null)
			if (!host.Run(line)) break;
	}
}
