/*
 * Shows one affirmation at a time, cycling through the list, when a score of at least 1800 arrives
 * during play, and plays the mascot's pleased animation with a return to idle 3.5 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;

public class AffirmationsManager : MonoBehaviour {

	private GlobalRefs r;
	public List<Affirmation>affirms;
	private int aIndex = 0;

	void Awake()
	{
		r = Util.GlobalRefs ();
	}

	public void TryShowNewAffirmation(int score)
	{
		if (AffirmationIsUp()) 
		{
			return;
		}
		if (score < 1800) 
		{
			return;
		}
		if (!r.winLose.LevelIsInPlay ()) 
		{
			return;
		}

		r.levelHUD.PlayMascotPleasedAnim (true);
		r.levelHUD.CancelInvoke ();
		r.levelHUD.Invoke ("PlayMascotIdleAnim", 3.5f);

		affirms [aIndex].Show ();

		aIndex++;
		if (aIndex > affirms.Count - 1) 
		{
			aIndex = 0;
		}
	}

	private bool AffirmationIsUp()
	{
		foreach (Affirmation a in affirms) 
		{
			if (a.gameObject.activeSelf) 
			{
				return true;
			}
		}

		return false;
	}
}
