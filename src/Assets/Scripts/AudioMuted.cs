/*
 * Holds the sound and music mute flags, saves each to PlayerPrefs as 1 or 0, and copies the value
 * onto every registered panel's toggle. Awake restores saved mutes; a missing key reads as 0, so
 * both start unmuted.
 */
using UnityEngine;

public class AudioMuted : MonoBehaviour
{
	public AudioMuteControl[] audioMuteControls;
	public bool MusicMuted { get; set; }
	public bool SoundMuted { get; set; }

	GlobalRefs r;
	string soundKey = "soundKey";
	string musicKey = "musicKey";

	void Awake()
	{
		r = GetComponent<GlobalRefs> ();

		if (PlayerPrefs.GetInt (soundKey) == 1) {
			MuteSound (true);
		}
		if (PlayerPrefs.GetInt (musicKey) == 1) {
			MuteMusic (true);
		}
	}

	public void MuteSound(bool mute)
	{
		SoundMuted = mute;
		PlayerPrefs.SetInt (soundKey, mute ? 1 : 0);
		foreach (AudioMuteControl muteControl in audioMuteControls) {
			muteControl.muteSoundToggle.isOn = mute;
		}
	}

	public void MuteMusic(bool mute)
	{
		MusicMuted = mute;
		PlayerPrefs.SetInt (musicKey, mute ? 1 : 0);
		foreach (AudioMuteControl muteControl in audioMuteControls) {
			muteControl.muteMusicToggle.isOn = mute;
		}
		// Unmuting resumes music through AudioHelper, and muting pauses it.
		if (!MusicMuted) {
			r.audioHelper.TryUnPauseMusic ();
		} else {
			r.audioPlayer.PauseMusic ();
		}
	}
}
