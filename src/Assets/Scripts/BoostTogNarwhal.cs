/*
 * Launches a narwhal boost fish from this toggle toward the tapped tile with no tile check and no
 * color. It plays the departure sound panned to the toggle's position and marks the boost used.
 */
using UnityEngine;

public class BoostTogNarwhal : MonoBehaviour
{
	GlobalRefs r;
	BoosterToggle booster = null;

	void Awake()
	{
		r = Util.GlobalRefs ();
		booster = GetComponent<BoosterToggle> ();
	}

	public void Activate(GameObject tileGO)
	{
		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.FishLeaves, 1, LayoutUtil.PanForWorldPosition (transform.position));
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.Narwhal, gameObject, tileGO, new Vector2(-3, 4), null);
		booster.InLevelBoostUsed ();
	}
}
