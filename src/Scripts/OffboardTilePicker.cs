/*
 * Picks the tile to spawn when a column refills and returns the first rule that applies. The order
 * is: a per-column minimum of a goal type, then per-column random overrides, then goals with too
 * few spawnable tiles on the board, then the goal manager's random drops, and finally a basic tile
 * of a random level color. The third rule can create only one tile per frame, because its flag
 * resets in LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;

public class OffboardTilePicker : MonoBehaviour {
	private GlobalRefs r;
	private bool offBoardTileAlreadyCreatedThisFrame;
	/// <summary>
	/// Key is the goal type to keep in this column; Value is the minimum count.
	/// </summary>
	private KeyValuePair<GoalType, int> dropIfGoalType;
	private void Awake() {
		r = Util.GlobalRefs();
	}

	void LateUpdate() {
		offBoardTileAlreadyCreatedThisFrame = false;
	}

	/// <summary>
	/// colIndex indexes the level's per-column arrays, so it must be in range whenever they are
	/// set.
	/// </summary>
	public GameObject CreateTileFromPool (Vector3 pos, int colIndex) {
		if(r.levelLoader.CurrentLevelGoals().dropIfLessThanColumns != null) {
			dropIfGoalType = r.levelLoader.CurrentLevelGoals().dropIfLessThanColumns[colIndex];
			if (dropIfGoalType.Value > 0 && !r.goalMG.IsACompletedGoal(dropIfGoalType.Key)) {
				var col = r.levelLoader.ColumTransOfWorldPos(pos);
				var currentInCol = TileUtil.TilesOfGoalTypeInTransform(dropIfGoalType.Key, col).Count;
				// For example, with a minimum of 2 and one such tile in the column, one is
				// spawned; with two present, the next rule is tried.
				if(currentInCol < dropIfGoalType.Value)
					return r.tileCreator.CreateTile(pos, dropIfGoalType.Key.iconSprite, col);
			}
		}

		if(r.levelLoader.CurrentLevelGoals().columnOverrides != null)
			if(r.levelLoader.CurrentLevelGoals().columnOverrides[colIndex] != null) {
				// One roll is shared by the whole list, and the first item whose chance exceeds it
				// wins. The chances therefore act as rising thresholds: with 0.2 and 0.5, a roll
				// of 0.3 picks the second item.
				float randomGoalPercent = UnityEngine.Random.value;
				foreach (var goalItem in r.levelLoader.CurrentLevelGoals().columnOverrides[colIndex]) {
					if (randomGoalPercent < goalItem.ChanceToDrop)
						return OffBoardTile(goalItem.goalType, pos);
				}
			}

		if (OffBoardGoalItems().Count > 0) {
			foreach (var goalItem in OffBoardGoalItems()) {
				// Only goals flagged DropWhenOffBoard are spawned here, one per frame.
				if (goalItem.DropWhenOffBoard && !offBoardTileAlreadyCreatedThisFrame) {
					offBoardTileAlreadyCreatedThisFrame = true;
					return OffBoardTile(goalItem.goalType, pos);
				}
			}
		}

		foreach (var goalItem in r.goalMG.randomDrops) {
			float random = UnityEngine.Random.value;
			// Each random drop gets its own roll. A mermaid drop becomes a basic tile once enough
			// mermaids are on the board.
			if (goalItem.ChanceToDrop > random) {
				if(r.goalTypes.GoalTypeIsMermaid(goalItem.goalType) && EnoughMermaidsOnBoard(goalItem.goalType))
				return BasicRandomTile(pos);

				return OffBoardTile(goalItem.goalType, pos);
			}
		}

		return BasicRandomTile(pos);
	}

	private GameObject BasicRandomTile(Vector3 pos) {
		var col = r.levelLoader.ColumTransOfWorldPos(pos);
		var colorType = r.matchableMG.RandomMatchableColorForCurrentLevel();
		return r.tileCreator.CreateBasicTile(col, pos, colorType).gameObject;
	}

	private GameObject OffBoardTile(GoalType goalType, Vector3 pos) {
		var col = r.levelLoader.ColumTransOfWorldPos(pos);
		return r.tileCreator.CreateTile(pos, goalType.iconSprite, col);
	}

	/// <summary>
	/// True for basic goals, fish goals and goals flagged DropWhenOffBoard.
	/// </summary>
	public bool TilePoolWillDropIfNeeded (GoalItemType goalItem) {
		if (r.goalTypes.GoalTypeIsBasic(goalItem.goalType))
			return true;

		if (r.goalTypes.GoalTypeIsFish(goalItem.goalType))
			return true;

		if(goalItem.DropWhenOffBoard)
			return true;

		return false;
	}

	private List<GoalItemType> OffBoardGoalItems() {
		var goalItems = new List<GoalItemType>();

		foreach (var goalItem in r.goalMG.goalItems) {
			if(!EnoughGoalsOnBoard(goalItem))
				goalItems.Add(goalItem);
		}
		return goalItems;
	}

	/// <summary>
	/// Uses numLeft of the last matching goal item, or 0 if none matches. For example, with numLeft
	/// 2 and 2 spawnable on the board, that is enough.
	/// </summary>
	private bool EnoughMermaidsOnBoard (GoalType mermaidType) {
		int goalNum = 0;
		foreach (var goalItem in r.goalMG.goalItems)
			if (goalItem.goalType == mermaidType)
				goalNum = goalItem.numLeft;

		return TileUtil.SpawnableGoalTypeCount(mermaidType) >= goalNum;
	}

	/// <summary>
	/// Counts as enough when the goal is finished, basic, or a bubble, when grouped mermaids
	/// already have one on the board, or when any spawnable tile of the type exists.
	/// </summary>
	private bool EnoughGoalsOnBoard (GoalItemType goalItem) {
		if (goalItem.numLeft == 0)
			return true;

		if (r.goalTypes.GoalTypeIsBasic(goalItem.goalType))
			return true;

		if (goalItem.goalType == r.goalTypes.Bubble)
			return true;

		if (r.goalMG.mermaidsAreGrouped && r.goalTypes.GoalTypeIsMermaid(goalItem.goalType) && TileUtil.MermaidsCount() > 0)
			return true;

		if (TileUtil.SpawnableGoalTypeCount(goalItem.goalType) > 0)
			return true;

		return false;
	}
}
