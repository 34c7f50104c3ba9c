/*
 * Moves this tile toward a target transform over about a quarter second with an exponential ease,
 * then fires OnGathered and finishes the gather. The Gathering flag blocks a second gather from
 * starting until the current one ends. Update advances the progress value t each frame, moves the
 * tile and checks for completion. On completion the tile's column is unlocked, the tile may be
 * swapped for a larger sand dollar or turned into a booster, and it is then either destroyed or
 * made collidable again.
 */
using UnityEngine;

public class Gatherable : MonoBehaviour {

	public delegate void GatherAction();
	public event GatherAction OnGathered;

	private Vector2 startingPosWorld;
	private Transform gatherPointT;
	private bool destroyOnGather;
	private bool fishWillActivate;
	private bool sandDollarWillUpgrade;

	GoalTile goalTile;
	private BoxCollider2D box;
	private BoostType convertToBooster;

    private float t;
    public bool Gathering { get; private set; }

	void Awake() {
		goalTile = GetComponent<GoalTile>();
		box = GetComponent<BoxCollider2D>();
	}

	/// <summary>
	/// The booster type is stored before the gather starts so GatherCompleted can read it; the goal
	/// is reported now, at the start, not when the tile arrives.
	/// </summary>
	public void GatherToTransformAndReportGoal(Transform gatherPointTrans, bool destroyOnGathered, BoostType convertType = null) {
		if (Gathering) { return; }
		convertToBooster = convertType;
		GatherToTransform(gatherPointTrans, destroyOnGathered);
		goalTile.ReportGoalCollected();
	}

	public void GatherToTransform(Transform gatherPointTrans, bool destroyOnGathered, bool isFishWillActivate = false, bool isSandDollarWillUpgrade = false) {
		if (Gathering) { return; }
		fishWillActivate = isFishWillActivate;
		sandDollarWillUpgrade = isSandDollarWillUpgrade;
		// Locks the column while the tile is moving; GatherCompleted unlocks it unless a fish will
		// activate.
		goalTile.r.tileLocking.AddGathererTryLockColumn(gameObject);
		if (box) { box.enabled = false; }
        Gathering = true;
        gatherPointT = gatherPointTrans;
        destroyOnGather = destroyOnGathered;
		goalTile.tileAnim.MoveAbove();
        // The start position is stored once so the Lerp always runs from the same origin, not from
        // the current position.
        startingPosWorld = transform.position;
        t = 0;
    }

	void CheckForGatherCompleted() {
        if (Gathering && t >= 1) {
            GatherCompleted();
        }
    }

    void GatherCompleted() {
        Gathering = false;
		if (OnGathered != null) { OnGathered(); }
		if (!fishWillActivate) { 
			goalTile.r.tileLocking.RemoveGathererTryUnlockColumn(gameObject); 
		}
		if (sandDollarWillUpgrade) {
			SandDollar sandDollar = GetComponent<SandDollar>();
			Transform parentTrans = transform.parent;
			int siblingIndex = transform.GetSiblingIndex();
			// Moves this object up to its grandparent so the new sand dollar can take its slot
			// under the old parent, at the same sibling index.
			transform.SetParent(transform.parent.parent);
			SandDollar upgraded = goalTile.r.tileCreator.CreateSandDollar(parentTrans, transform.position, sandDollar.NextSizeUp(), siblingIndex);
			BumpShakeAnimation bumpShaker = upgraded.GetComponent<BumpShakeAnimation>();
			if (bumpShaker) { bumpShaker.PlayBumpAnimation(); }
		}
        if (convertToBooster != null) {
            goalTile.r.fishTileMG.ConvertToFishTile(convertToBooster, gameObject, goalTile.colorable.color, true);
        }
        if (destroyOnGather) {
			gameObject.transform.SetParent(transform.parent);
            Destroy(gameObject); 
        } else {
            if (goalTile.fallable) { goalTile.fallable.Locked = false; }
            if (box) { box.enabled = true; }
        }
	}

	void Update () {
		if (Gathering) {
            // t grows by 4 per second: at 60 fps (deltaTime about 0.0167) it reaches 1 after about
            // 15 frames, or 0.25 s.
            t += Time.deltaTime * 4;
            UpdatePosition();
			CheckForGatherCompleted();
		}
	}

    void UpdatePosition() {
        if (gatherPointT) {
            transform.position = Vector3.Lerp(startingPosWorld, gatherPointT.position, Util.EaseInExponential(t));
        } else {
            // If the target transform has been destroyed, the gather ends at once; Gathering is
            // then false, so CheckForGatherCompleted does not run GatherCompleted a second time.
            GatherCompleted();
        }
    }
}
