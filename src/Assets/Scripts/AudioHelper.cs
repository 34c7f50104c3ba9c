/*
 * Wraps the shared audio player with game-specific sound and music calls, all going through the
 * GlobalRefs fetched in Awake. Goal-achieved sounds climb a major scale one step per call. They
 * drop back to the first step when MovesManager.OnMoved fires, so a chain of goals within one move
 * rises in pitch. The music methods change the clip and volume only when a different clip is
 * loaded, then ask the player to play.
 */
using UnityEngine;

public class AudioHelper : MonoBehaviour
{
	GlobalRefs r = null;

	/// <summary>
	/// Major-scale step for the next goal sound; it is reset to 0 after each move and capped at 14
	/// when played.
	/// </summary>
	int goalAchievedPitchIndex;

	void Awake()
	{
		r = Util.GlobalRefs ();
	}

	// Use this for initialization
	void Start ()
	{
		MovesManager.OnMoved += ResetPitchesAfterMoved;
	}

	public void ResetPitchesAfterMoved()
	{
		goalAchievedPitchIndex = 0;
	}

	public void PlayButtonPressSound()
	{
		r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.TogglePress, 0.7f, 0, Util.RateForChromaticPitch (2));
	}

	public void PlayButtonReleaseSound()
	{
		r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.ToggleRelease, 0.70f, 0);
	}

	public void PlayNextGoalAchievedSound(float pan)
	{
		// The 1st call plays step 0, and the 15th and every later call before a reset play step
		// 14, even though the counter keeps rising.
		goalAchievedPitchIndex = Mathf.Min (goalAchievedPitchIndex, 14);

		r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.Bwoop, 0.4f, pan, Util.RateForMajorScalePitch (goalAchievedPitchIndex));
		goalAchievedPitchIndex++;
	}

	public void PlayNextPufferActivateSound(float pan, float volume, int priority)
	{
		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.PufferActivate, volume, pan, Util.RandomPitch(), false, priority);
	}

	public void TryUnPauseMusic()
	{
		r.audioPlayer.TryPlayMusic ();
	}

	public void TryPlayLevelMusic()
	{
		// Clip and volume are set only on a change, so calling this while level music is already
		// loaded leaves the source as it is before TryPlayMusic.
		if (r.audioPlayer.musicAS.clip != r.audioRefs.LevelMusic) {
			r.audioPlayer.musicAS.clip = r.audioRefs.LevelMusic;
			r.audioPlayer.musicAS.volume = 0.2f;
		}
		r.audioPlayer.TryPlayMusic ();
	}

	public void TryPlayMapMusic()
	{
		if (r.audioPlayer.musicAS.clip != r.audioRefs.MapMusic) {
			r.audioPlayer.musicAS.clip = r.audioRefs.MapMusic;
			r.audioPlayer.musicAS.volume = 0.45f;
		}
		r.audioPlayer.TryPlayMusic ();
	}

	public void TryPlayWinMusic()
	{
		if (r.audioPlayer.musicAS.clip != r.audioRefs.WinMusic) {
			r.audioPlayer.musicAS.clip = r.audioRefs.WinMusic;
			r.audioPlayer.musicAS.volume = 0.8f;
		}
		r.audioPlayer.TryPlayMusic ();
	}

	public void TryPlayClaimPrizeSound(float volume = 1, float pitch = 1)
	{
		// When sound is muted, neither layer plays; otherwise the chime and a Bwoop at 60% of the
		// volume share the same pitch.
		if (r.audioMute.SoundMuted) {
			return;
		}

		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.GoalAchievedChimes, volume, 0, pitch);
		r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.Bwoop, volume * 0.6f, 0, pitch);
	}
}
