// Stand-in for UnityEngine.WWW (the Unity engine is not rebuilt): reads a local file (file: URL or
// path) at once, turns a WAV file into a clip named after the file with the WAV's length, and escapes
// URLs as Unity does.
using System;
using System.IO;

namespace UnityEngine {
	public enum AudioType { WAV = 20 }

	public class WWW : IDisposable {
		readonly string path;
		readonly byte[] bytes;

		public WWW(string url) {
			path = url.StartsWith("file:") ? url.Substring(5) : url;
			// A missing file gives an empty byte array and no error, whereas Unity's WWW reports
			// the failure in its error field.
			bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
		}

		public bool isDone { get { return true; } }

		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) {
			float length = 0f;
			// RIFF header: byte rate at 28, then chunks; the "data" chunk's size over the byte rate
			if (bytes.Length >= 44 && audioType == AudioType.WAV) {
				int byteRate = BitConverter.ToInt32(bytes, 28);
				for (int i = 12; i + 8 <= bytes.Length; i += 8 + BitConverter.ToInt32(bytes, i + 4))
					if (System.Text.Encoding.ASCII.GetString(bytes, i, 4) == "data") {
						length = byteRate > 0 ? (float)BitConverter.ToInt32(bytes, i + 4) / byteRate : 0f;
						break;
					}
			}
			return new AudioClip { name = Path.GetFileNameWithoutExtension(path), length = length };
		}

		public void Dispose() {}	// the file's bytes are managed: nothing native to release

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}
