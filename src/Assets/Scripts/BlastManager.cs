/*
 * Runs the end-of-level win blast. Each remaining move sends a swimming fish at a random fishable
 * tile, then the fish tiles are activated one by one, and finally the next win sequence starts.
 * PlayWinBlast resets state, picks a swordfish or puffer boost and collects the existing fish
 * tiles. BlastUntilNoTargets launches one fish every 0.1 s, and ConvertTileToBlastFishTile adds
 * each converted tile to allFish. TryActivateFishTile drains that list every 0.4 s. The timing
 * uses Invoke by method name, so IsBlasting reports any pending call and TrySkipRemainingBlasts
 * cancels them all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlastManager : MonoBehaviour
{
	GlobalRefs r = null;

	List<FishTile> allFish;
	/// <summary>
	/// Tiles chosen to receive a blast fish, at most one per remaining move.
	/// </summary>
	Queue<GameObject> targets = new Queue<GameObject>();

	[Header("Set")]
	public GameObject movesLeftGO;
	[Header("Set")]
	public GameObject skipBlastHintGO;
	[Header("Set here")]
	public ParticleSystem blastParticles;

	BoostType currentBlastType;
	/// <summary>
	/// Existing fish plus queued targets; ConvertTileToBlastFishTile compares allFish against it to
	/// tell when conversions have caught up.
	/// </summary>
	int totalFishCount = 0;

	void Awake()
	{
		r = Util.GlobalRefs ();
		if (movesLeftGO == null) {
			Debug.LogWarning ("set movesLeftGO");
		}
	}

	public void ShellSplashAnimationStarted()
	{
		r.movesMG.burstFadeAnimator.gameObject.SetActive (true);
		r.movesMG.burstFadeAnimator.SetTrigger ("FadeInTrigger");
		blastParticles.Play ();
		r.movesMG.movesPanel.enabled = false;
	}

	public void PlayWinBlast()
	{
		// The skip hint shows only on levels 2 to 9.
		if (r.levelLoader.CurrentLevelNumber > 1 && r.levelLoader.CurrentLevelNumber < 10) {
			skipBlastHintGO.SetActive (true);
		}

		if (allFish != null) {
			allFish.Clear ();
		}
		targets.Clear ();
		totalFishCount = 0;

		SetBlastType ();
		allFish = TileUtil.AllFishTiles ();
		totalFishCount = allFish.Count;

		if (r.movesMG.movesRemaining > 0) {
			BuildTargetsQueue ();
			// For example, 3 existing fish and 5 moves with at least 5 fishable tiles gives 8.
			totalFishCount += targets.Count; 

			BlastUntilNoTargets ();
		} else if (allFish.Count > 0) {
			DoneSpawning ();
			TryActivateFishTile ();
		} else { // no fish
			Debug.LogWarning ("Trying to Play Win Blast with zero moves and zero fish.");
			DoneSpawning ();
			DoneActivating (true); // do next win sequence - 2 fish blast
		}
	}

	void BuildTargetsQueue()
	{
		int count = r.movesMG.movesRemaining;
		FillTargetsQueueWithFishables (count);
	}

	void FillTargetsQueueWithFishables(int count)
	{
		List<GameObject> fishables = TileUtil.AllFishableTiles ();
		TileUtil.RemoveAllFishes (fishables);
		TileUtil.RemoveAllCounteredTiles (fishables);
		Util.Shuffle (fishables);

		// With 10 fishable tiles and 4 moves, the first 4 shuffled tiles are kept; with fewer
		// tiles than moves, every tile is targeted.
		if (count < fishables.Count) {
			fishables.RemoveRange (count, fishables.Count - count);
		}

		targets = new Queue<GameObject> (fishables);
	}

	void BlastUntilNoTargets()
	{
		if (targets.Count == 0) { // no fishable tiles left: activate the fish there are
			DoneSpawning ();
			TryActivateFishTile ();
			return;
		}
		// Points left and down: x is between -14 and -6, y between -12 and -8.
		Vector2 randomInitialVelocity = new Vector2 (Random.Range (-6f, -14f), Random.Range (-8f, -12f));
		r.swimFishCreator.LaunchNewFish (SwimmingFish.Type.Blast, currentBlastType, movesLeftGO, targets.Dequeue(), randomInitialVelocity, null);
		// Each launch spends one move.
		r.movesMG.UserMadeAMove (true, true);

		if (targets.Count > 0) {
			Invoke ("BlastUntilNoTargets", 0.1f);
		} else {
			// The first activation waits 3 s after the last launch.
			Invoke ("TryActivateFishTile", 3f);
			DoneSpawning ();
		}
	}

	/// <summary>
	/// Takes entries from the front: an unactivated fish is activated and the next one is
	/// scheduled, while null or already-activated entries are dropped at once. An empty list ends
	/// the sequence and starts the next one.
	/// </summary>
	void TryActivateFishTile()
	{
		// The value is in seconds, as Invoke takes it.
		float msDelayInNextClear = 0.4f;

		if (allFish.Count == 0) {
			DoneActivating(true); // do next win sequence - 2 fish blast
			return;
		}

		if (allFish [0] != null) {
			if (!allFish [0].Activated) {
				allFish [0].ActivateInTime (0);
				allFish.RemoveAt (0);
				Invoke ("TryActivateFishTile", msDelayInNextClear);
			} else {
				allFish.RemoveAt (0);
				TryActivateFishTile ();
			}
		} else {
			allFish.RemoveAt (0);
			TryActivateFishTile ();
		}
	}

	void DoneActivating(bool playNext)
	{
		skipBlastHintGO.SetActive (false);
		// Stops any pending activation from touching allFish after the sequence has ended.
		CancelInvoke ("TryActivateFishTile");

		if (playNext) {
			r.winLose.TryPlayWinSequence (WinLose.WinSequence.ThreeSwimAnim);
		}
	}

	public void ConvertTileToBlastFishTile(BoostType type, GameObject tileGO)
	{
		allFish.Add (r.fishTileMG.ConvertToFishTile(type, tileGO, Colors.Black, false));
		if (r.winLose.CurrentLevelIsComplete()) { // if you won... continue beating yourself on the back
			// Each converted tile scores 3000 while the level counts as complete.
			r.score.AddAndShowScore (3000, allFish [allFish.Count - 1].transform.position);
		}

		if (allFish.Count >= totalFishCount) {
			DoneSpawning ();
			// wrap it up, through this backdoor... 
			// because while we were converting we also began to activate fishes
			CancelInvoke ("TryActivateFishTile");
			// Restarting here after the cancel leaves only one activation chain running.
			TryActivateFishTile ();
		}
	}

	void SetBlastType()
	{
		bool swordfish = Random.value > 0.5f;
		if (swordfish) {
			currentBlastType = r.boosts.PreLevelSwordfish;
		} else {
			currentBlastType = r.boosts.PreLevelPuffer;
		}
	}

	public bool IsBlasting()
	{
		// IsInvoking with no arguments is true while either the launch chain or the activation
		// chain has a call pending.
		if (IsInvoking ()) {
			return true;
		}
		return false;
	}

	void DoneSpawning()
	{
		// DoneSpawning is reached from several paths; this check fires the fade-out only once per
		// blast.
		if (blastParticles.isPlaying) {
			blastParticles.Stop ();
			r.movesMG.burstFadeAnimator.SetTrigger ("FadeOutTrigger");
		}
	}

	public void TrySkipRemainingBlasts()
	{  
		CancelInvoke ();  

		// Read once, so the loop count stays fixed while UserMadeAMove runs.
		int movesCount = r.movesMG.movesRemaining;
		for (int i = 0; i < movesCount; i++) {
			r.score.AddAndShowScore (3000, Vector3.zero);
			r.movesMG.UserMadeAMove (true, true);
		}

		SwimmingFish[] allSwimmingFish = FindObjectsOfType<SwimmingFish> ();
		foreach (SwimmingFish fish in allSwimmingFish) {
			Destroy (fish.gameObject);
			// Each swimming fish still in flight counts as 6 matchables.
			r.score.MatchablesCollected (6, Vector3.zero);
		}

		FishTile[] allfishTiles = FindObjectsOfType<FishTile> ();
		foreach (FishTile f in allfishTiles) {
			if (f != null && !f.Activated) {
				f.AddScoreForMatchables (6);
				Destroy (f.gameObject);
			}
		}

		DoneSpawning ();
		// Passing false ends the blast without starting the next win sequence.
		DoneActivating (false);
	}
}
