/*
 * Builds a pool of audio sources under a child object at startup: one for affirmations, one
 * looping music source and 24 general sources handed out in rotation. Requests are dropped while
 * sound is muted. Low-latency sounds go to an Android helper on Android and through the general
 * pool elsewhere. Before a pool slot is reused, slots still playing at priority 1 are skipped, and
 * a clip with priority above 1 is refused once four copies are playing. Awake must run before any
 * play call, because it creates every source.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
	GlobalRefs r = null;

	public AudioSource musicAS { get; private set; }
	List<AudioSource> normalSources;
	AudioSource affirmationsAS;
	GameObject sourcesGO;
	/// <summary>
	/// Index of the pool slot last handed out; it is advanced before each use, so the first sound
	/// plays on slot 1.
	/// </summary>
	int aSIndex = 0;
	const int sourceCount = 24;

	void Awake()
	{
		r = Util.GlobalRefs ();
		normalSources = new List<AudioSource> ();
		sourcesGO = new GameObject ("AudioSources");
		sourcesGO.transform.SetParent (transform);

		affirmationsAS = sourcesGO.AddComponent<AudioSource> ();
		affirmationsAS.priority = 0;

		musicAS = sourcesGO.AddComponent<AudioSource> ();
		if (r.audioMute.MusicMuted) {
			musicAS.playOnAwake = false;
		}
		musicAS.loop = true;
		musicAS.priority = 1;

		// In Unity a lower priority number is more important, so affirmations (0) outrank music
		// (1), which outranks the pool (3).
		for (int i = 0; i < sourceCount; i++) {
			normalSources.Add(sourcesGO.AddComponent<AudioSource> ());
		}
		foreach (AudioSource a in normalSources) {
			a.priority = 3;
		}
	}

	void Start()
	{
		if (r.audioPlayerAndroidHelper == null) {
			Debug.LogWarning ("Check Android Helper Ref");
		}
	}

	public void TryPlayLowLatencySound(LowLatencySound sound, float volume, float pan, float pitch = 1, bool loop = false, int priority = 2)
	{
		if (r.audioMute.SoundMuted) {
			return;
		}

		if (Application.platform == RuntimePlatform.Android) {
			r.audioPlayerAndroidHelper.PlaySound (sound, volume, pan, pitch, loop, priority);
		} else {
			TryPlayUnitySystemSound (sound.MyAudioClip, volume, pan, pitch, loop, priority);
		}
	}

	public void TryPlayNewAffirmation(AudioClip clip, float volume)
	{
		if (r.audioMute.SoundMuted) {
			return;
		}

		PlaySound (affirmationsAS, clip, volume, 0, 1, false, 0);
	}

	/// <summary>
	/// Returns the source used so the caller can later pass it to TryStopUnitySystemSound; returns
	/// null for a missing clip, muted sound or a throttled clip.
	/// </summary>
	public AudioSource TryPlayUnitySystemSound(AudioClip clip, float volume, float pan = 0, float pitch = 1, bool looping = false, int priority = 2)
	{
		if (clip == null) {
			Debug.LogWarning ("no clip");
			return null;
		}

		// big sounds can be too many
		if (priority > 1 && TooManyAlready (clip, 4)) {
			return null;
		}

		if (!r.audioMute.SoundMuted) {
			// Wraps around, so from slot 23 the next slot is 0.
			aSIndex++;
			if (aSIndex >= normalSources.Count) {
				aSIndex = 0;
			}
			DontBeRude ();
			PlaySound (normalSources [aSIndex], clip, volume, pan, pitch, looping, priority);
			return normalSources [aSIndex];
		}

		return null;
	}

	/// <summary>
	/// Returns as soon as the count reaches max; with max 4 a fifth request for the same clip is
	/// refused.
	/// </summary>
	bool TooManyAlready(AudioClip testClip, int max)
	{
		int count = 0;
		foreach (AudioSource source in normalSources) {
			if (source.isPlaying && source.clip == testClip) {
				count++;
			}
			if (count >= max) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Steps past at most one full lap of busy priority-1 slots; if every slot is one, the index
	/// ends where it started and that slot is overwritten.
	/// </summary>
	void DontBeRude()
	{
		for (int i = 0; i < normalSources.Count; i++) {
			if (normalSources [aSIndex].priority == 1 && normalSources [aSIndex].isPlaying) {
				aSIndex++;
				if (aSIndex >= normalSources.Count) {
					aSIndex = 0;
				}
			} else {
				break;
			}
		}
	}

	public void TryStopUnitySystemSound(AudioSource aS, AudioClip clip)
	{
		if (aS == null || clip == null) {
			return;
		}
		// Stops only if the slot still holds this clip, so a slot since reused by another sound
		// keeps playing.
		if (aS.clip == clip) {
			aS.Stop ();
		}
	}

	void PlaySound(AudioSource source, AudioClip clip, float volume, float pan, float pitch, bool looping, int priority)
	{
		if (source == null) {
			Debug.LogWarning ("null source");
			return;
		}
		// Every setting is written before Play, so nothing carries over from the slot's previous
		// sound.
		source.panStereo = pan;
		source.pitch = pitch;
		source.clip = clip;
		source.volume = volume;
		source.loop = looping;
		source.priority = priority;
		source.Play ();
	}

	public void PauseMusic()
	{
		musicAS.Pause ();
	}

	public void TryPlayMusic()
	{
		if (r.audioPlayer.musicAS.isPlaying) {
			return;
		}
		if (r.audioMute.MusicMuted) {
			PauseMusic ();
		} else {
			musicAS.Play ();
		}
	}
}
