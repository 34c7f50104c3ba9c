/*
 * Shows up to three stars, each a child of an empty-star holder. UpdateDisplay toggles them at
 * once. ShowWinStars clears them, then reveals the earned stars one by one, each step scheduling
 * the next with Invoke. Each reveal adds a bump animation, a burst effect and a chime panned left
 * to right with rising pitch.
 */
using UnityEngine;

public class StarsDisplay : MonoBehaviour {
	private GlobalRefs r;
	private Transform emptyStarT1;
	private Transform emptyStarT2;
	private Transform emptyStarT3;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	private int numberStarsEarned;
	private readonly float delay = 0.33f;

	/// <summary>
	/// Runs on every display update, so references exist whenever UpdateDisplay is called; each
	/// EmptyStar holder must have its filled star as child 0.
	/// </summary>
	private void SetRefs()
	{
		if (!r)
			r = Util.GlobalRefs();

		emptyStarT1 = transform.Find("EmptyStar1");
		emptyStarT2 = transform.Find("EmptyStar2");
		emptyStarT3 = transform.Find("EmptyStar3");
		star1 = emptyStarT1.GetChild(0).gameObject;
		star2 = emptyStarT2.GetChild(0).gameObject;
		star3 = emptyStarT3.GetChild(0).gameObject;
	}

	public void UpdateDisplay(int number)
	{
		SetRefs();
		star1.SetActive(number >= 1);
		star2.SetActive(number >= 2);
		star3.SetActive(number >= 3);
	}

	public void ShowWinStars(int number)
	{
		UpdateDisplay(0);
		// Out-of-range counts only warn: 0 or less shows nothing, and anything above 3 still shows
		// all three stars.
		if (number < 1 || number > 3)
		{
			Debug.LogWarning("number out of range.");
		}
		numberStarsEarned = number;
		// The first star appears after 0.66 s and later ones 0.33 s apart, so 3 stars appear at
		// 0.66, 0.99 and 1.32 s.
		if (numberStarsEarned >= 1)
			Invoke("PlayStar1", delay * 2);
	}

	private void PlayStar1()
	{
		star1.SetActive(true);
		PlayMiniBumpOn(star1);
		r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BigStarEarned, 1, -0.25f, 1, false, 2);
		Instantiate(r.prefabs.starBurstFX, emptyStarT1, false);
		if (numberStarsEarned >= 2)
			Invoke("PlayStar2", delay);
	}

	private void PlayStar2()
	{
		star2.SetActive(true);
		PlayMiniBumpOn(star2);
		r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BigStarEarned, 1, 0f, Util.RateForMajorScalePitch(1), false, 2);
		Instantiate(r.prefabs.starBurstFX, emptyStarT2, false);
		if (numberStarsEarned >= 3)
			Invoke("PlayStar3", delay);
	}

	private void PlayStar3()
	{
		star3.SetActive(true);
		PlayMiniBumpOn(star3);
		r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BigStarEarned, 1, 0.25f, Util.RateForMajorScalePitch(2), false, 2);
		Instantiate(r.prefabs.starBurstFX, emptyStarT3, false);
	}

	private void PlayMiniBumpOn(GameObject star)
	{
		BumpShakeAnimation bumper = star.GetComponent<BumpShakeAnimation>();
		if (bumper)
			bumper.PlayMiniBumpAnimation();
		else
		{
			Debug.Log("NO SHAKER");
		}
	}
}
