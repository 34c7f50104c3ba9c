/*
 * Runs the fish-blast text animation. PlayAnim notifies the blast manager, hides both objects,
 * reactivates this one and sets the Animator trigger. TextLanded and AnimationComplete rely on the
 * references set there; they play a note for each piece of text and then start the two-fish-blast
 * win sequence.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlastTextAnim : MonoBehaviour
{
	GlobalRefs r = null;

	Animator animator;
	GameObject fishBlastGroupGO;
	List<float> chromaticPitches = new List<float>();

	void SetRefs()
	{
		if (!r) {
			r = Util.GlobalRefs ();
			animator = GetComponent<Animator> ();
			SetChromaticPitches ();
			fishBlastGroupGO = transform.Find ("FishBlastGroup").gameObject;
		}
	}

	void SetChromaticPitches()
	{
		for (int i = 1; i <= 12; i++) {
			// Semitone ratios one to twelve steps up: index 0 is about 1.059 and index 11 about
			// 2.0, so pitchIndex must be 0 to 11.
			chromaticPitches.Add (Mathf.Pow (1.05946f, (float)i));
		}
	}

	public void PlayAnim()
	{
		SetRefs ();

		r.blastManager.ShellSplashAnimationStarted ();
		TurnOffObjects ();

		gameObject.SetActive (true);
		animator.SetTrigger ("playAnimation");
	}

	public void TrySkipAnim()
	{
		SetRefs ();
		TurnOffObjects ();
	}

	public void AnimationComplete()
	{
		r.winLose.TryPlayWinSequence (WinLose.WinSequence.TwoFishBlast);
		fishBlastGroupGO.SetActive (false);
		gameObject.SetActive (false);
	}

	public void TextLanded(int pitchIndex)
	{
		r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.FishBlastText, 0.65f, 0, chromaticPitches[pitchIndex], false, 1);
	}

	void TurnOffObjects()
	{
		fishBlastGroupGO.SetActive(false);
		gameObject.SetActive (false);
	}
}
