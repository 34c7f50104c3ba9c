/*
 * Spends the sideways swordfish boost only when SwordfishBoosterable accepts the tile; otherwise
 * the tile shakes once if it can. A valid tap sends two SwordfishSidewaysPartial fish at the same
 * tile, one with offset (-5, 4) and one with (4, 3), then marks the boost used.
 */
using UnityEngine;

public class BoostTogSwordSideway : MonoBehaviour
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
		if (!booster.SwordfishBoosterable(tileGO)) {
			BumpShakeAnimation  bsa = tileGO.GetComponent<BumpShakeAnimation>();
			if (bsa) {
				bsa.PlayShakeOnceAnimation ();
			}
			return;
		}

		r.audioPlayer.TryPlayUnitySystemSound (r.audioRefs.FishLeaves, 1, LayoutUtil.PanForWorldPosition(transform.position));
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.SwordfishSidewaysPartial, gameObject, tileGO, new Vector2(-5, 4), null);
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.SwordfishSidewaysPartial, gameObject, tileGO, new Vector2(4, 3), null);
		booster.InLevelBoostUsed ();
	}
}
