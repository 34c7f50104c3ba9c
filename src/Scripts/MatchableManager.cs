/*
 * Finds and flashes hint groups for unfinished colored goals, resolves player matches, and keeps a
 * legal match on the board. A match of five or more first forms a fish tile, then every tile is
 * collected and the move and score are recorded. After a level starts or a move completes, a
 * delayed check waits for the board to settle; if no match exists it dims the board and recolors
 * every active matchable, then checks again straight away. From the third shuffle on, an available
 * fish tile stops the loop, and at twelve the level is quit. It also gives the color lists for the
 * current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchableManager : MonoBehaviour {
	[System.NonSerialized]
	private GlobalRefs r;

	public AudioClip newBubbleSFX;

	/// <summary>
	/// Holds the group passed to the most recent MakeMatch.
	/// </summary>
	private List<Matchable> currentMatchables;
	/// <summary>
	/// Scratch state for ShowBestMatchableHint, reset at the start of each call.
	/// </summary>
	private List<Matchable> matchersOfGoalType;
	private Matchable bestMatchable;
	private int highestMatchCount;
	private List<Matchable> matchingNeighbors = new List<Matchable>();
	/// <summary>
	/// Buffer handed to TileUtil.UpdateAllAvailableMatchables on each AnyMatchableMatchable call.
	/// </summary>
	private List<Matchable> allAvailMatchables= new List<Matchable>();

	/// <summary>
	/// True from TryEnsureMoveIsPossible until EnsureMatchIsPossible runs, so repeated triggers do
	/// not stack several Invoke chains.
	/// </summary>
	private bool waitingToEnsureMove;
	/// <summary>
	/// Counts the shuffles since the last TryEnsureMoveIsPossible and drives the limits of 3 and 12
	/// in ShuffleAllMatchables.
	/// </summary>
	private int shuffleCounter;
	public List<GameObject> destinationTiles = new List<GameObject>();
	private void Awake() {
		r = Util.GlobalRefs();
	}

	public void TryShowMatchableHint() {
		if(!r.winLose.LevelIsInPlay())
			return;
		// The first playable group is used only as a gate before the fuller search.
		var goalThatNeedsMoreCollectingCanBeMatched = AMatchableGoalThatCanBeMatched();
		if (goalThatNeedsMoreCollectingCanBeMatched)
			ShowBestMatchableHint();
	}

	/// <summary>
	/// Each group is scored once by its size capped at the goal's numLeft, and the highest score
	/// wins. Ties keep the group found first. For example, with numLeft 3 and groups of 5 and 4,
	/// both score 3 and the first is kept.
	/// </summary>
	private void ShowBestMatchableHint() {
		bestMatchable = null;
		highestMatchCount = 0;

		foreach (var goalItem in r.goalMG.goalItems) {
			if (goalItem.numLeft <= 0)
				continue;
			if(!r.goalTypes.GoalTypeIsColoredMatchable(goalItem.goalType))
				continue;

			matchersOfGoalType = TileUtil.AllAvailMatchablesOfGoalType(goalItem.goalType);
			while (matchersOfGoalType.Count > 0) {
				matchingNeighbors.Clear();
				matchingNeighbors = matchersOfGoalType[0].AllMatchingMatchables();
				// Groups of one are not matches and are skipped.
				if(matchingNeighbors.Count > 1) {
					RemoveMatchersOfOtherType(matchingNeighbors);
					int matchCount = Mathf.Min(goalItem.numLeft,matchingNeighbors.Count);
					if(matchCount > highestMatchCount) {
						highestMatchCount = matchCount;
						bestMatchable = matchersOfGoalType[0];
					}
				}
				// Drops the scored tile and its whole group from the work list, so the same group
				// is not scored again from another member.
				matchersOfGoalType.Remove(matchersOfGoalType[0]);
				foreach (var matchable in matchingNeighbors) {
					matchersOfGoalType.Remove(matchable);
				}
			}
		}

		// Flashes the freshly fetched full group through FlashFor(3), not the type-filtered list.
		if (bestMatchable)
			FlashMatchables(bestMatchable.AllMatchingMatchables(), 3);
	}

	/// <summary>
	/// Walks backward so RemoveAt does not shift entries still to be visited, and stops at index 1
	/// so the reference entry survives. The caller guarantees at least two entries.
	/// </summary>
	void RemoveMatchersOfOtherType(List<Matchable> matchers) {
		GoalType referenceType = matchers[0].goal.goalType;

		for (int i = matchers.Count - 1; i > 0; i--) {
			if(matchers[i].goal.goalType != referenceType)
				matchers.RemoveAt(i);
		}
	}

	/// <summary>
	/// Returns a tile from the first unfinished colored goal, in goalItems order, that has a group
	/// of two or more. Returns null if there is none.
	/// </summary>
	public Matchable AMatchableGoalThatCanBeMatched() {
		var matchableGoals= AllCurrentMatchableGoals();
		foreach (var goalType in matchableGoals) {
			var firstMatchableOfGoal = FirstMatchingMatchableOfGoal(goalType);
			if (firstMatchableOfGoal)
				return firstMatchableOfGoal;
		}
		return null;
	}

	List<GoalType> AllCurrentMatchableGoals() {
		var goals= new List<GoalType>();
		foreach (var goalItem in r.goalMG.goalItems) {
			if (goalItem.numLeft <= 0)
				continue;
			if(!r.goalTypes.GoalTypeIsColoredMatchable(goalItem.goalType))
				continue;
			goals.Add(goalItem.goalType);
		}
		return goals;
	}

	/// <summary>
	/// Searches every object tagged "Tile" on each call and skips those without a GoalTile.
	/// </summary>
	Matchable FirstMatchingMatchableOfGoal(GoalType goal) {
		var tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach (var tile in tiles) {
			var goalTile = tile.GetComponent<GoalTile>();
			if (goalTile && goalTile.goalType == goal && goalTile.matchable && goalTile.matchable.AllMatchingMatchables().Count > 1)
				return goalTile.matchable;
		}

		return null;
	}

	private void FlashMatchables(List<Matchable> matchables, float time) {
		foreach (var matchable in matchables) {
			matchable.goal.glowable.FlashFor(time);
		}
	}

	public void GlowAll(List<Matchable> matchables) {
		foreach (var matchable in matchables) {
			matchable.goal.glowable.GlowOn(1);
		}
	}

	public void UnGlowAll(List<Matchable> matchables) {
		foreach (var matchable in matchables) {
			matchable.goal.glowable.NormalBrightness();
		}
	}

	/// <summary>
	/// Needs a non-empty list, because the score position comes from element 0. The fish tile is
	/// formed before the tiles are collected. The move is recorded with madeByFish false, so
	/// MovesManager raises its prismatic change at once rather than at move end.
	/// </summary>
	public void MakeMatch(List<Matchable> matchers) {
		currentMatchables = matchers;
		if (currentMatchables.Count >= 5) {
			FormFishTile(currentMatchables);
		}
		CollectAll(currentMatchables);
		r.movesMG.UserMadeAMove(true, false);
		r.score.MatchablesCollected(currentMatchables.Count, currentMatchables[0].transform.position);
	}

	/// <summary>
	/// All matchers gather to the first tile's transform. Only index 0 carries the booster type
	/// derived from the group's positions; the others pass null and true.
	/// </summary>
	private void FormFishTile(List<Matchable> matchers) {
		BoostType boosterType = TileUtil.BoostTypeFromVector3s(TileUtil.Vector3sFromMatchables(matchers));

		var t = matchers[0].transform;
		float pan = LayoutUtil.PanForWorldPosition(t .position);
		r.audioPlayer.TryPlayLowLatencySound(r.audioRefs.ShellCollect, 0.25f, pan, 1.25f, false, 2);

		for (int i = 0; i < (matchers.Count); i++) {
			if (i > 0)
				boosterType = null;
			matchers[i].goal.gatherable.GatherToTransformAndReportGoal(t, i > 0, boosterType);
		}
	}

	private void CollectAll(List<Matchable> matchers) {
		foreach (var match in matchers) {
			match.Matched();
		}
	}

	private void OnEnable() {
		LevelLoader.OnStarted += TryEnsureMoveIsPossible;
		MovesManager.OnMoved += TryEnsureMoveIsPossible;

	}

	/// <summary>
	/// The counter resets only when a new chain starts; the first check comes after 0.5 s.
	/// </summary>
	public void TryEnsureMoveIsPossible() {
		if(waitingToEnsureMove)
			return;
		waitingToEnsureMove = true;
		shuffleCounter = 0;
		Invoke("CheckForEnsureMoveIsPossible", 0.5F);
	}

	/// <summary>
	/// Repolls every 0.25 s until the level is in play and every faller rests, so the check sees a
	/// settled board.
	/// </summary>
	private void CheckForEnsureMoveIsPossible() {
		if (!r.winLose.LevelIsInPlay() || !TileUtil.AllFallersAreAtRest()) {
			Invoke("CheckForEnsureMoveIsPossible", 0.25F);
			return;
		}
		EnsureMatchIsPossible();
	}

	private void EnsureMatchIsPossible() {
		// Cleared first, so a later move can start a new chain while a shuffle is pending.
		waitingToEnsureMove = false;
		var matchable = AnyMatchableMatchable();
		if(matchable != null)
			return;

		// When no match exists, hints are held for 2, the board is dimmed, and the shuffle runs
		// after 0.4 s.
		r.hintMG.Wait(2);
		DimAllMatchables();
		Invoke("ShuffleAllMatchables", 0.4f);
	}

	private Matchable AnyMatchableMatchable() {
		TileUtil.UpdateAllAvailableMatchables(allAvailMatchables);
		foreach (var matchable in allAvailMatchables) {
			// The Unity bool test skips destroyed entries in the buffer.
			if (matchable && matchable.MatchExists())
				return matchable;
		}
		return null;
	}

	private void DimAllMatchables() {
		foreach (var matchable in TileUtil.AllActiveMatchables()) {
				matchable.goal.glowable.DimOn();
		}
	}

	/// <summary>
	/// The cap is checked before the counter grows. Calls at counters 0 to 11 each shuffle, so
	/// there are at most twelve shuffles, and the next call quits the level. Brightness is restored
	/// before the fish-tile check can return.
	/// </summary>
	private void ShuffleAllMatchables() {
		if(!r.winLose.LevelIsInPlay())
			return;

		if (shuffleCounter >= 12) {
			r.winLose.PlayerChoseQuitLevel();
			return;
		}

		foreach (var matchable in TileUtil.AllActiveMatchables()) {
			matchable.goal.glowable.NormalBrightness();
		}

		if(shuffleCounter >= 3)
			if (r.fishTileMG.AnyAvailableFishTileOnBoard())
				return;
		shuffleCounter++;

		foreach (var matchable in TileUtil.AllActiveMatchables()) {
			matchable.goal.colorable.SetRandomColorAndGoalType();
		}

		// Rechecks at once without waiting for fallers, repeating until a match exists or a limit
		// stops it.
		EnsureMatchIsPossible();

	}
	public ColorType RandomPrismaticColorForCurrentLevel() {
		return Colors.RandomColor(PrismaticColorsForCurrentLevel());
	}

	public List<ColorType> PrismaticColorsForCurrentLevel() {
		// When the level sets a prismatic list, it is passed to Colors.ColorsRemaining as a copy.
		// Otherwise the matchable colors are used.
		if(r.levelLoader.CurrentLevelGoals().unColorsPrismatic!=null)
			return Colors.ColorsRemaining(new List<ColorType>(r.levelLoader.CurrentLevelGoals().unColorsPrismatic));
		return MatchableColorsForCurrentLevel();
	}

	public ColorType RandomMatchableColorForCurrentLevel() {
		return Colors.RandomColor(MatchableColorsForCurrentLevel());
	}

	public List<ColorType> MatchableColorsForCurrentLevel() {
		// The pre-start list applies only while the level is not yet in play.
		if(!r.winLose.LevelIsInPlay() && r.levelLoader.CurrentLevelGoals().unColorsPreStart != null)
			return Colors.ColorsRemaining(new List<ColorType>(r.levelLoader.CurrentLevelGoals().unColorsPreStart));
		return PostStartColorsForCurrentLevel();
	}

	public List<ColorType> PostStartColorsForCurrentLevel() {
		if(r.levelLoader.CurrentLevelGoals().unColors == null)
			return Colors.SixColors;
		return Colors.ColorsRemaining(new List<ColorType>(r.levelLoader.CurrentLevelGoals().unColors));
	}
}
