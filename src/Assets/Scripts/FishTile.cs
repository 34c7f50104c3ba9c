/*
 * A tappable board tile that, when activated, flood-fills through touching available fish tiles,
 * may hand the activation to a nearby octopus or swordfish, gathers the connected group toward one
 * point and then reports its goal. The sibling components found in SetRefs (GoalTile, Octopus,
 * Swordfish, Puffer) decide which branch each step takes. Taps go through the combo path, while
 * ActivateInTime activates the tile alone. Activated guards the reporting step against running
 * twice.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class FishTile : MonoBehaviour, IPointerClickHandler {

    private GlobalRefs r;
    private GameObject fishGlowFXGO;

    public Swordfish swordfish;
    public Octopus octopus;
    public Puffer puffer;
    public GoalTile goal;

    private GameObject spriteGO;
    /// <summary>
    /// The connected group found by UpdateNearbyFish, never including this tile; it is reused
    /// between calls rather than reallocated.
    /// </summary>
    private List<FishTile> propogatedNearbyFish = new List<FishTile>();
	private List<FishTile> availNeighborFishTiles = new List<FishTile>();
	private List<GameObject> nearbyTiles = new List<GameObject>();
	private List<GameObject> nearbyTilesExt = new List<GameObject>();

	public bool Activated { get; set; }
	public bool Animating { get; set; }
	public List<Octopus> NearbyOctos { get; private set; }
	public List<Puffer> NearbyPuffers { get; private set; }
	public List<Swordfish> NearbySwords { get; private set; }

	// Init

	void Awake() {
		SetRefs();
	}

	void Start() {
		fishGlowFXGO = Instantiate(r.prefabs.fishGlowFX, transform.position, Quaternion.identity, transform);
		BackingGlowFXOff();
	}

	private void SetRefs() {
		// r doubles as the already-initialised flag, so repeat calls such as the one in
		// FinishForming do nothing.
		if (!r) {
			r = Util.GlobalRefs();
			goal = GetComponent<GoalTile>();
			swordfish = GetComponent<Swordfish>();
			octopus = GetComponent<Octopus>();
			puffer = GetComponent<Puffer>();
			NearbyOctos = new List<Octopus>();
			NearbyPuffers = new List<Puffer>();
			NearbySwords = new List<Swordfish>();
			spriteGO = transform.Find("sprite").gameObject;
		}
    }

	// Check Availability

	public bool Available() {
		// A tile can't join a group while it is trapped, while its sprite is hidden or while it is
		// already being gathered.
		if (goal.fallable && goal.fallable.Trapped) { return false; }
		if (!spriteGO.activeSelf) { return false; }
		if (goal.gatherable.Gathering) { return false; }
		return true;
	}

	// Activate

	public void ResetPooledTile() {
		Activated = false;
		Animating = false;
	}

	public void FinishForming() {
		if (goal.bumpShaker.AnyCurrentScalarAnimation()) { return; }
		SetRefs();
		if (goal.bumpShaker) {
            float pan = LayoutUtil.PanForWorldPosition(transform.position);
            goal.bumpShaker.PlayBumpAnimation();
			r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.FishFormed, .65f, pan, 1.75f);
		}
	}

	public void OnPointerClick(PointerEventData eventData) {
		// A move is only counted after the move gate and the availability check both pass.
		if (!r.movesMG.PlayerCanMove()) { return; }
        if (!Available()) { return; }
		TryActivateFishNow(transform, true);
		r.movesMG.UserMadeAMove();
    }

	public void ActivateInTime(float secs) {
		// Invoke finds the method by its name string, so renaming ActivateNowNoCombo silently
		// breaks delayed activation.
		Invoke("ActivateNowNoCombo", secs);
	}

	private void ActivateNowNoCombo() {
		TryActivateFishNow(transform, false);
	}

	public void TryActivateFishNow(Transform gatherTrans, bool comboable) {
		// The Fallable is locked before it is destroyed, so the tile stops falling in the same
		// frame.
		Fallable fallable = GetComponent<Fallable>();
		if (fallable) {
			fallable.Locked = true;
			Destroy(fallable);
		}

		if (!comboable) {
			SendActivateMessageAndReportGoal();
			return;
		}

		UpdateNearbyFishTilesLists();
		// Tapping a plain fish beside an octopus reruns this method on the first octopus with the
		// tapped tile as target. That octopus does not redirect again and gathers its own group,
		// tapped fish included, toward the tapped spot. A puffer with no other puffers in reach
		// defers the same way to the first swordfish.
		if (!octopus && NearbyOctos.Count > 0) {
			NearbyOctos[0].GetComponent<FishTile>().TryActivateFishNow(transform, comboable);
			return;
		} else if (puffer && NearbyPuffers.Count == 0 && NearbySwords.Count > 0) {
			NearbySwords[0].GetComponent<FishTile>().TryActivateFishNow(transform, comboable);
			return;
		}

        // With no available neighbours the tile activates alone, with no gather.
        if (propogatedNearbyFish.Count > 0) {
            GatherActivateAndReport(gatherTrans);
        } else {
            SendActivateMessageAndReportGoal();
        }
    }

	public void GatherActivateAndReport(Transform gatherTrans) {
        goal.gatherable.GatherToTransform(gatherTrans, false, true);
		// This tile's own report waits until its gather completes and raises OnGathered.
		goal.gatherable.OnGathered += SendActivateMessageAndReportGoal;

		foreach (FishTile fishTile in propogatedNearbyFish) {
            fishTile.goal.gatherable.GatherToTransformAndReportGoal(gatherTrans, true);
        }
    }

    private void SendActivateMessageAndReportGoal() {
        // Returns early once Activated is true, so callbacks, delayed calls and Collected can't
        // report the goal twice.
        if (Activated) { return; }

        goal.ReportGoalCollected();
		TryCollectBubbleHere();

		// Order is octopus, then swordfish, then puffer. Only a plain tile is destroyed here;
		// DoneActivating gives the typed path its way to clear Animating and destroy.
		if (octopus) {
			octopus.ActivateType();
		} else if (swordfish) {
			swordfish.ActivateType();
        } else if (puffer) {
            puffer.ActivateType();
        } else {
            TryUnlockAndDestruct();
        }
    }

    public void Collected() {
        if (Activated || Animating) { return; }
        SendActivateMessageAndReportGoal();
    }

	public void DoneActivating() {
		Animating = false;
		TryUnlockAndDestruct();
	}

    private void TryUnlockAndDestruct() {
        // The gatherer is removed and its column unlocked before the object is destroyed.
        r.tileLocking.RemoveGathererTryUnlockColumn(gameObject);
        Destroy(gameObject);
    }

	// Utility

	public void UpdateNearbyFishTilesLists() {
		UpdateNearbyFish();
		// Each fish lands in one list only, checked as octopus first, then swordfish, then puffer.
		NearbyOctos.Clear();
		NearbyPuffers.Clear();
		NearbySwords.Clear();
		foreach (FishTile fish in propogatedNearbyFish) {
			if (fish.octopus) {
				NearbyOctos.Add(fish.octopus);
			} else if (fish.swordfish) {
				NearbySwords.Add(fish.swordfish);
			} else if (fish.puffer) {
				NearbyPuffers.Add(fish.puffer);
			}
		}
	}

	public void UpdateNearbyFish() {
        propogatedNearbyFish.Clear();
        // Adding this tile first stops the recursion from coming back to it and from clearing the
        // neighbour list being looped over here. It is removed again once the fill is done.
        propogatedNearbyFish.Add(this);
		
		foreach (FishTile fish in AvailableNearbyFishTiles()) {
			fish.TryPropogateToList(propogatedNearbyFish);
		}
		propogatedNearbyFish.Remove(this);
	}

	public void TryPropogateToList(List<FishTile> fishTiles) {
		// The Contains check ends the recursion on tiles already visited.
		if (fishTiles.Contains(this)) { return; }
        if (!Available()) { return; }
		fishTiles.Add(this);
		foreach (FishTile nFish in AvailableNearbyFishTiles()) {
			nFish.TryPropogateToList(fishTiles);
		}
	}

    private List<FishTile> AvailableNearbyFishTiles() {
        availNeighborFishTiles.Clear();
        TileUtil.UpdateNearbyTiles(nearbyTiles, transform.position);
        foreach (GameObject go in nearbyTiles) {
			FishTile fish = go.GetComponent<FishTile>();
			if (fish && fish.Available()) { availNeighborFishTiles.Add(fish); }
		}
		return availNeighborFishTiles;
    }

	public void UpdateNearbyFishTilesExternal(List<FishTile> list) {
		list.Clear();
        list.Add(this);
        // Only direct neighbours are added, not a flood fill. An unavailable tile still leaves the
        // list holding just itself.
        if (!Available()) { return; }
        TileUtil.UpdateNearbyTiles(nearbyTilesExt, transform.position);
		foreach (GameObject go in nearbyTilesExt) {
			FishTile fish = go.GetComponent<FishTile>();
			if (fish && fish.Available()) { list.Add(fish); }
		}
	}

	public GameObject ReplaceGOWithFishGOAndLock(BoostType boostType, GameObject go) {
		GameObject fish = r.fishTileMG.ConvertToFishTile(boostType, go, null, false).gameObject;
		Fallable fallable = fish.GetComponent<Fallable>();
		// The new fish is locked so it stays in place after the conversion.
		if (fallable) { fallable.Locked = true; }
		return fish;
	}

	public void AddScoreForMatchables(int count) {
		if (count == 0) { return; }
		r.score.MatchablesCollected(count, transform.position);
    }


	// Fish Anims

	public void BackingGlowFXOn() {
		if (fishGlowFXGO) { fishGlowFXGO.SetActive(true); }
	}

	public void BackingGlowFXOff() {
		if (fishGlowFXGO) { fishGlowFXGO.SetActive(false); }
	}

	// Utility

	private void TryCollectBubbleHere() {
		// A bubble sharing this tile's position is collected along with it.
		GameObject bubbleGO = TileUtil.BubbleAt(transform.position);
		if (bubbleGO) {
			GoalTile bubbleGoal = bubbleGO.GetComponent<GoalTile>();
			if (bubbleGoal) {
				bubbleGoal.CollectNow();
			}
		}
	}
}
