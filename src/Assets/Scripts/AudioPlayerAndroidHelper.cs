/*
 * Plays low-latency sounds through AndroidNativeAudio on Android. Start loads every
 * LowLatencySound into a 16-stream pool and stores the returned file ID on the sound.
 * streamReadyTime is indexed by that ID and limits how soon each file can repeat.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioPlayerAndroidHelper : MonoBehaviour
{
	GlobalRefs r;

	List<float> streamReadyTime = new List<float>();

	void Awake()
	{
		r = Util.GlobalRefs ();
	}

	void Start()
	{
		for (int i = 0; i < r.audioRefs.AllSoundsLL.Count + 1; i++) { // needs a minimum of 1 for some reason
			streamReadyTime.Add (0);
		}

		if (Application.platform == RuntimePlatform.Android) {
			AndroidNativeAudio.makePool (16);

			foreach (LowLatencySound ll in r.audioRefs.AllSoundsLL) {
				LoadAndSetID (ll);
			}
		}
	}

	void LoadAndSetID(LowLatencySound soundType)
	{
		soundType.AndroidFileID = AndroidNativeAudio.load (soundType.FileName, false); // no prime
	}

	public void PlaySound(LowLatencySound soundType, float volume, float pan, float pitch, bool loop, int priority)
	{
		if (streamReadyTime.Count - 1 < soundType.AndroidFileID) {
			Debug.LogWarning ("get out of range! " + soundType.AndroidFileID);
			return;
		}
		// A file can't replay until 40% of its clip length has passed; a 0.5 s clip played at time
		// 10 is ignored until 10.2.
		if (streamReadyTime [soundType.AndroidFileID] > Time.time) {
			return;
		}

		int loopInt = loop ? 1 : 0;
		// Stops this sound's previous stream first, so StreamID always tracks the latest stream
		// for this LowLatencySound.
		AndroidNativeAudio.stop (soundType.StreamID);
		soundType.StreamID = AndroidNativeAudio.play (soundType.AndroidFileID, LeftVolume (volume, pan), RightVolume (volume, pan), priority, loopInt, pitch);

		if (streamReadyTime.Count - 1 < soundType.AndroidFileID) {
			Debug.LogWarning ("put out of range! " + soundType.AndroidFileID);
			return;
		}

		streamReadyTime [soundType.AndroidFileID] = Time.time + (soundType.MyAudioClip.length * 0.4f);
	}

	public void StopSound(LowLatencySound soundType)
	{
		AndroidNativeAudio.stop (soundType.StreamID);
	}

	/// <summary>
	/// Pan runs from -1 (left) to 1 (right), and only a positive pan lowers the left side; pan 0.25
	/// at volume 0.8 gives left 0.6 and right 0.8.
	/// </summary>
	float LeftVolume(float volume, float pan)
	{
		if (pan > 1) {
			return 0;
		} else if (pan <= 0) {
			return volume;
		} else {
			return (1 - pan) * volume;
		}
	}

	float RightVolume(float volume, float pan)
	{
		if (pan < -1) {
			return 0;
		} else if (pan >= 0) {
			return volume;
		} else {
			return (1 + pan) * volume;
		}
	}
}
