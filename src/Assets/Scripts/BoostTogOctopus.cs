/*
 * Uses the octopus boost only on a tile that has a Matchable. Any other tile just shakes once if
 * it can, and the boost isn't spent.
 */
using UnityEngine;

public class BoostTogOctopus : MonoBehaviour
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
		Matchable matchable = tileGO.GetComponent<Matchable>();
		if (!matchable) {
			BumpShakeAnimation bsa = tileGO.GetComponent<BumpShakeAnimation> ();
			if (bsa) {
				bsa.PlayShakeOnceAnimation ();
			}
			return;
		}

		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.FishLeaves, 1, LayoutUtil.PanForWorldPosition (transform.position));
		// The fish carries the tapped tile's goal color.
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.Octopus, gameObject, tileGO, new Vector2(0, 6),  matchable.goal.colorable.color);
		booster.InLevelBoostUsed ();
	}

}
