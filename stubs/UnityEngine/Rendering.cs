// Stand-in for Unity's rendering and audio components (the Unity engine is not rebuilt): plain
// objects that store what is set. Sprites and clips are blank placeholders named by the game's start;
// an AudioSource "plays" for its clip's length in game time; a renderer tells its GameObject
// OnBecameVisible/OnBecameInvisible when its position enters or leaves the main camera's view.
using System;

namespace UnityEngine {
	public class Sprite : Object {
		/// <summary>A blank placeholder sprite with a name.</summary>
		public static Sprite Placeholder(string name) { return new Sprite { name = name }; }
	}

	public class Renderer : Component, IFrameTick {
		internal bool enabled_ = true;
		[NonSerialized] bool visible;
		public bool enabled { get { return enabled_; } set { enabled_ = value; } }
		public int sortingOrder;

		void IFrameTick.Tick(float dt) {
			Camera cam = Camera.main;
			if (cam == null || !gameObject.activeInHierarchy) return;
			Vector3 s = cam.WorldToScreenPoint(transform.position);
			bool now = enabled_ && s.x >= -Screen.width * 0.1f && s.x <= Screen.width * 1.1f && s.y >= -Screen.height * 0.1f && s.y <= Screen.height * 1.1f;
			if (now == visible) return;
			visible = now;
			gameObject.SendMessage(now ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class ParticleSystem : Component {
		[NonSerialized] bool playing;
		public bool isPlaying { get { return playing; } }
		public MainModule main { get { return new MainModule(this); } }
		public Color startColor_ = Color.white;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		public struct MainModule {
			readonly ParticleSystem ps;
			internal MainModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxGradient startColor { get { return new MinMaxGradient(ps.startColor_); } set { ps.startColor_ = value.color; } }
		}
		public struct MinMaxGradient {
			public Color color;
			public MinMaxGradient(Color color) { this.color = color; }
			public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient(c); }
		}
	}

	public class AudioClip : Object {
		public float length = 1f;
		/// <summary>A blank placeholder clip with a name.</summary>
		public static AudioClip Placeholder(string name) { return new AudioClip { name = name }; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, panStereo;
		public bool loop, mute, playOnAwake = true;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		[NonSerialized] float playingUntil = -1f;

		public bool isPlaying {
			get { return playingUntil >= 0f && (loop || Time.time < playingUntil); }
		}
		public void Play() {
			if (clip == null) return;
			playingUntil = Time.time + clip.length / Math.Max(0.01f, Math.Abs(pitch));
		}
		public void Stop() { playingUntil = -1f; }
		public void Pause() { playingUntil = -1f; }
	}
}
