/*
 * Turns a goal tile's remaining counter count into its barnacle sprite and, on a collection
 * attempt, plays break effects, a bump and a pitched sound. The sprite is set from GlobalRefs on
 * the same call.
 */
using UnityEngine;

public class CounterableBarnacle : MonoBehaviour {
	GlobalRefs r;
	SpriteRenderer spriteRend;
	GoalTile goal;

	void Awake () {
		r = 		Util.GlobalRefs ();
		goal = 		GetComponent<GoalTile> ();
		spriteRend = 	transform.Find ("sprite").GetComponent<SpriteRenderer> ();
	}

	public void CollectionAttempted (int counters) {
		// Effects and sound play only for counts below 4. The sprite is updated whatever the
		// count.
		if (counters < 4) {
			goal.PlayShellBreakFX (new Color (0, 0, 0.2f));
			goal.bumpShaker.PlayBumpAnimation (null);
			// The scale step passed is 3 - counters, so 3 counters gives step 0 and 0 counters
			// gives step 3, then the rate is scaled by 0.75.
			float pitch = 	Util.RateForMajorScalePitch (3 - counters) * 0.75f;
			r.audioPlayer.TryPlayLowLatencySound (r.audioRefs.BarnacleCounterCleared, 0.5f, LayoutUtil.PanForWorldPosition (transform.position), pitch);
		}
		SetCounters (counters);
	}

	public void SetCounters (int counters) {
		// Re-runs Awake so the references are assigned even if this is called before the
		// component's own Awake.
		Awake ();
		switch (counters) {
		case 0:
			spriteRend.sprite = r.sprites.Barnacle;
			break;
		case 1:
			spriteRend.sprite = r.sprites.BarnacleCounter1;
			break;
		case 2:
			spriteRend.sprite = r.sprites.BarnacleCounter2;
			break;
		case 3:
			spriteRend.sprite = r.sprites.BarnacleCounter3;
			break;
		case 4:
			spriteRend.sprite = r.sprites.BarnacleCounter4;
			break;
		// Negative counts or counts above 4 fall back to the plain barnacle sprite.
		default:
			spriteRend.sprite = r.sprites.Barnacle;
			break;
		}
	}
}
