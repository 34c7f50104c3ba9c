/*
 * Drives a beluga goal tile through a three-step charge cycle. Each collection attempt made while
 * the level is in play advances the state, swaps the sprite and plays a rising suck sound. Every
 * third attempt plays a blow sound, resets the state and launches bubbles. A launch adds three
 * targets to a counter that a repeating 0.1-second Invoke chain spends, sending one bubble swimmer
 * per tick toward a random bubbleable slot. Each step rechecks that the level is in play, so a
 * chain stops early once it is not.
 */
using System.Collections.Generic;
using UnityEngine;

public class Beluga : MonoBehaviour {

  GlobalRefs r;
  GoalTile goalTile;
  SpriteRenderer sr;

  int currentState = 1;
  int targetsRemainingCount;
  Vector2 launchVector;


  void Awake() {
    r = Util.GlobalRefs();
    sr = transform.GetChild(0).GetComponent<SpriteRenderer>();
    goalTile = GetComponent<GoalTile>();
    goalTile.counters = 999;
    launchVector = r.levelLoader.VectorToLevelCenter(transform.position);
    // The launch direction points from the tile toward the level center and is scaled to 30 grid
    // units.
    launchVector = launchVector.normalized * 30f * LayoutUtil.UnitScale;
  }

  void Start() {
    UpdateSpriteState();
  }

  public void CollectionAttempted() {

    if (!r.winLose.LevelIsInPlay()) {
      return;
    }

    currentState++;

    UpdateSpriteState();

    // With the state starting at 1, attempts move it to 2, 3 and then 4. At 4 the default case
    // first shows Beluga1, and TryLaunchBubbles then overrides that with Beluga4.
    if (currentState > 3) {
      r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BelugaBlow, 0.65f, LayoutUtil.PanForWorldPosition(transform.position), 1.1f);
      TryLaunchBubbles();
      currentState = 1;
    }
    else {
      // For example, state 2 gives pitch 1.3 and state 3 gives 1.4.
      float pitch = 1.1f + currentState * 0.1f;
      r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.BelugaSuck, 0.22f, LayoutUtil.PanForWorldPosition(transform.position)
        , pitch);
    }


  }

  void UpdateSpriteState() {
    if (sr) {
      switch(currentState) {
        case 1:
          sr.sprite = r.sprites.Beluga1;
          break;
        case 2:
          sr.sprite = r.sprites.Beluga2;
          break;
        case 3:
          sr.sprite = r.sprites.Beluga3;
          break;
        default:
          sr.sprite = r.sprites.Beluga1;
          break;
      }
    }
  }

  void TryLaunchBubbles() {
    if (!r.winLose.LevelIsInPlay()) {
      return;
    }
    if (goalTile.bumpShaker) {
      goalTile.bumpShaker.PlayBumpAnimation(r.prefabs.smallSparkleShockFX);
    }
    sr.sprite = r.sprites.Beluga4;

    Invoke("UpdateSpriteState", 1f);

    // Adding rather than assigning keeps any targets left over from an earlier chain.
    targetsRemainingCount += 3;
    Invoke("LaunchBubblesUntilDone", 0.1f);
  }

  void LaunchBubblesUntilDone() {
    if (!r.winLose.LevelIsInPlay()) {
      return;
    }

    if (targetsRemainingCount > 0) {
      // If no bubbleable slot is found, nothing launches but the count is still spent.
      LaunchSwimmerToNewTarget();
      targetsRemainingCount--;
    }

    if (targetsRemainingCount > 0) {
      Invoke("LaunchBubblesUntilDone", 0.1f);
    }
  }

  void LaunchSwimmerToNewTarget() {
    GameObject target = RandomUntargetedBubbleableSlot();
    if (target) {
      r.swimFishCreator.LaunchNewPrefabSwimmer(gameObject, target, r.prefabs.tileBubble, r.sprites.Bubble, launchVector);
    }
  }

  GameObject RandomUntargetedBubbleableSlot() {
    // Shuffling first and then taking the first bubbleable slot picks a random one. The method
    // returns null when no slot qualifies.
    var slots = new List<GameObject>(GameObject.FindGameObjectsWithTag("Slot"));
    Util.Shuffle<GameObject>(slots);
    foreach (GameObject go in slots) {
      if (TileUtil.SlotIsBubbleable(go)) {
        return go;
      }
    }
    return null;
  }


}
