/*
 * Spends the upward swordfish boost only when SwordfishBoosterable accepts the tile; otherwise the
 * tile shakes once if it can. A valid tap sends two SwordfishUpwardsPartial fish at the same tile,
 * one with offset (-1, 6) and one with (6, 1), then marks the boost used.
 */
using UnityEngine;

public class BoostTogSwordUpward : MonoBehaviour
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
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.SwordfishUpwardsPartial, gameObject, tileGO, new Vector2(-1, 6), null);
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Boost, r.boosts.SwordfishUpwardsPartial, gameObject, tileGO, new Vector2(6, 1), null);

		booster.InLevelBoostUsed ();
	}
}
