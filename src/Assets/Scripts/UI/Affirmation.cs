/*
 * Shows this object and plays its clip through the audio player, then hides it two seconds after
 * the most recent Show.
 */
using UnityEngine;

public class Affirmation : MonoBehaviour {

	private GlobalRefs r;
	[Header ("Set")]
	public AudioClip affirmationClip;
	private readonly float showTime = 2f;

	public void Show()
	{
		if (!r)
		{
			r = Util.GlobalRefs ();
		}
		gameObject.SetActive (true);
		r.audioPlayer.TryPlayNewAffirmation (affirmationClip, 1f);
		// Dropping the pending Hide means a second Show restarts the full two seconds instead of
		// hiding early.
		CancelInvoke ("Hide");
		Invoke ("Hide", showTime);
	}

	private void Hide()
	{
		gameObject.SetActive (false);
	}
}
