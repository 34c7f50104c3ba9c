/*
 * Each collection attempt advances a three-step dig. Steps two and three play a dig sound at
 * rising pitch. The attempt after step three fires the pull-out animation, plays an extract sound,
 * queues three clamshell launches and resets to step one. Launches go out one at a time on a
 * 0.1-second Invoke chain, each aimed at a matchable tile no swimmer already targets, and every
 * step stops once the level is no longer in play.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Launches clamshell swimmers toward random untargeted matchable tiles
/// </summary>
public class ClamGun : MonoBehaviour {

  private GlobalRefs r;
  private GoalTile goalTile;

  private Animator animator;

  private int currentState = 1;
  private int targetsRemainingCount;

  private Vector2 launchVector;

  void Awake() {
    r = Util.GlobalRefs();

    animator = transform.GetChild(0).GetComponent<Animator>();
    goalTile = GetComponent<GoalTile>();
    goalTile.counters = 999;

    launchVector = r.levelLoader.VectorToLevelCenter(transform.position);
    // The direction from this tile toward the level center is fixed at Awake and scaled to 30
    // units times LayoutUtil.UnitScale. It is the initial push for every clamshell swimmer.
    launchVector = launchVector.normalized * 30 * LayoutUtil.UnitScale;
  }

  void Start() {
    UpdateAnimatorState();
  }

  public void CollectionAttempted() {
    if (!r.winLose.LevelIsInPlay()) { return; }

    currentState++;
    UpdateAnimatorState();
    float pan = LayoutUtil.PanForWorldPosition(transform.position);

    if (currentState == 2) {
      r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.ClamDiggerDig1, .2f, pan, 1f);
    }

    if (currentState == 3) {
      r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.ClamDiggerDig1, .2f, pan, 1.2f);
    }

    if (currentState > 3) {
      TryLaunchClams();
      r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.ClamGunExtract, .25f, pan, 1f);
      currentState = 1;
    }
  }

  private void UpdateAnimatorState() {
    if (animator) {
      // States 1 to 3 map to the triggers goto1 to goto3. State 4 exists only between the
      // increment and the reset in CollectionAttempted, so pull-out plays once per cycle.
      if (currentState < 4) {
        animator.SetTrigger("goto" + currentState.ToString());
      }
      else {
        animator.SetTrigger("playPullOut");
      }
    }
  }

  // Clamshells

  private void TryLaunchClams() {
    if (!r.winLose.LevelIsInPlay()) { return; }

    // This adds rather than sets, so a second extraction before the chain empties brings the queue
    // to six launches in total.
    targetsRemainingCount += 3;
    Invoke("LaunchClamsUntilDone", .1f);
  }

  private void LaunchClamsUntilDone() {
    if (!r.winLose.LevelIsInPlay()) { return; }

    if (targetsRemainingCount > 0) {
      LaunchSwimmerToNewTarget();
      targetsRemainingCount--;
    }

    // The method reschedules itself only while targets remain. If the level leaves play mid-chain,
    // it returns early and keeps the leftover count.
    if (targetsRemainingCount > 0) {
      Invoke("LaunchClamsUntilDone", .1f);
    }
  }

  private void LaunchSwimmerToNewTarget() {
    GameObject targetGO = RandomAvailableUntargetedMatchableTile();
    r.swimFishCreator.LaunchNewPrefabSwimmer(gameObject, targetGO, r.prefabs.tileClamshell, r.sprites.Clamshell, launchVector);
  }

  private GameObject RandomAvailableUntargetedMatchableTile() {
    List<Matchable> matchbs = new List<Matchable>();
    TileUtil.UpdateAllAvailableMatchables(matchbs);
    // Shuffling before the first-match scan makes the pick random among the untargeted tiles.
    Util.Shuffle(matchbs);

    // If we can find an untargeted matchable tile, return it
    foreach (Matchable m in matchbs) {
      if (!m.goal.TargetedBySwimmer) {
        return m.goal.gameObject;
      }
    }

    // fallback value, returned only if no untargeted tiles are found
    return null;
  }
}
