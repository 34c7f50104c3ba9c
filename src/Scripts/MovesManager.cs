/*
 * Tracks the moves left in a level, shows them in the HUD, and decides when input or boosters are
 * allowed. UserMadeAMove decrements the count and raises the first-move, moves-low or
 * prismatic-change events. It then marks the move as resolving and polls every five frames until
 * no columns are locked, no collector, off-board tile or fish is active, and all fallers rest.
 * Only then does it flash the panel when few moves remain, possibly worry the mascot, raise
 * OnMoved and clear the resolving flag.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MovesManager : MonoBehaviour {
	public delegate void MoveAction();
	public static event MoveAction OnMoved;
	public delegate void PrismaticsChangeAction();
	public static event PrismaticsChangeAction OnPrismaticsChange;
	public delegate void FirstMoveAction();
	public static event FirstMoveAction FirstMoved;
	public delegate void MovesLowAction();
	public static event MovesLowAction OnMovesLow;

	public Image movesPanel { get; private set; }
	public Animator burstFadeAnimator { get; private set; }
	private TextMeshProUGUI movesText;
	private GlobalRefs r;
	private Glowable glower;
	/// <summary>
	/// True when the prismatic change waits for the move to complete instead of firing at once.
	/// </summary>
	private bool changePrismaticsAtMoveComplete;
	public int movesRemaining { get; private set; }
	public bool MoveCurrentlyResolving { get; private set; }

	/// <summary>
	/// The early return makes setup run once, so SetMovesForNewLevel subscribes to
	/// LevelLoader.OnLoaded only once.
	/// </summary>
	public void TryInit() {
		if (r)
			return;
		r = Util.GlobalRefs();
		movesText = transform.Find("MovesText").GetComponent<TextMeshProUGUI>();
		movesPanel = GetComponent<Image>();
		var burstAnimT = transform.Find("BurstAnim");
		burstFadeAnimator = burstAnimT.GetComponent<Animator>();
		burstFadeAnimator.gameObject.SetActive(false);

		glower = GetComponent<Glowable>();
		if(!glower)
			Debug.LogWarning("No Glower!");

		movesPanel.enabled = false;
		LevelLoader.OnLoaded += SetMovesForNewLevel;
	}

	public void UpdateMovesLeft() {
		TryInit();
		movesText.text = movesRemaining.ToString();
	}

	public void SetMovesForNewLevel() {
		TryInit();
		SetMovesRemaining(r.levelLoader.CurrentLevelMovesCount());
		burstFadeAnimator.gameObject.SetActive(false);
	}

	public void SetMovesRemaining(int moves) {
		TryInit();
		movesRemaining = moves;
		UpdateMovesLeft();
		// The panel is shown only when the count is nonzero.
		movesPanel.enabled = !(moves == 0);
	}

	public void AddMovesToContinue() {
		// Unlike the setters above, this does not call TryInit.
		movesRemaining += 5;
		UpdateMovesLeft();
	}

	/// <summary>
	/// While a move resolves, input stays open unless 5 or fewer moves remain or a Seaweed or
	/// Prismatic exists. For example, with 6 moves left and no such tile, input is allowed; with 5
	/// left it is blocked.
	/// </summary>
	public bool PlayerCanMove() {
		if (movesRemaining <= 0)
			return false;
		if(!r.winLose.LevelIsInPlay())
			return false;
		if(r.boosterHub.AnyBoosterIsSelected())
			return false;

		if(MoveCurrentlyResolving && movesRemaining <= 5)
			return false;
		if (MoveCurrentlyResolving && TileIsWaitingForMove())
			return false;
		if (r.lvTuts.WaitingForTutorialToStart())
			return false;

		return true;
	}

	private bool TileIsWaitingForMove() {
		if (FindObjectOfType<Seaweed>())
			return true;

		if (FindObjectOfType<Prismatic>())
			return true;

		return false;

	}
	public bool PlayerCanBoost() {
		if(movesRemaining <= 0)
			return false;
		if(!r.winLose.LevelIsInPlay())
			return false;
		return true;
	}

	/// <summary>
	/// With madeByFish true, the prismatic change waits until the move completes; with false it
	/// fires at once. For a 20-move level the first move leaves 19, which is 20 minus 1, so
	/// FirstMoved fires. Moves-low fires only when exactly 10 remain. Without a decrement no events
	/// fire, but the move still resolves and polls.
	/// </summary>
	public void UserMadeAMove(bool decrement = true, bool madeByFish = true) {
		Util.StopAllFlashing();
		if (decrement) {
			movesRemaining--;

			changePrismaticsAtMoveComplete = madeByFish;

			if (!madeByFish)
				if (OnPrismaticsChange != null)
					OnPrismaticsChange();

			if (movesRemaining == r.levelLoader.CurrentLevelMovesCount() - 1 && FirstMoved != null)
				FirstMoved();
			else if (movesRemaining == 10 && r.winLose.LevelIsInPlay() && OnMovesLow != null)
				OnMovesLow();
		}

		UpdateMovesLeft();
		MoveCurrentlyResolving = true;

		r.lvTuts.MoveMade();
		// Started by name so that StopCoroutine with the same name can stop it.
		StartCoroutine("CheckAfter5Frames");
	}

	/// <summary>
	/// Yields at i 0 to 4, so the check runs on the fifth frame after the start.
	/// </summary>
	private IEnumerator CheckAfter5Frames() {
		for (int i = 0; i <= 5; i++) {
			if (i == 5) {
				CheckForMoveCompleted();
			}
			yield return null;
		}
	}

	private void CheckForMoveCompleted() {
		if (
			AnyColumnsLocked() ||
			AnyCollectorActive() ||
			AnyGoalTileMovingToUI() ||
			AnyFishSwimming() ||
			AnyFishActivating() ||
			 !TileUtil.AllFallersAreAtRest()) {
				 // Still busy, so a fresh five-frame poll is started.
				 StartCoroutine("CheckAfter5Frames");
		} else {
			// Stops every coroutine of this name, including the one running this check.
			StopCoroutine("CheckAfter5Frames");
			MoveWasCompleted();
		}
	}

	private void MoveWasCompleted() {
		// Flash time is 4 minus moves left: 3 left gives 1, and 0 left gives 4.
		if (movesRemaining <= 3) {
			if (glower)
				glower.FlashFor(4 - movesRemaining);
		}

		if (MascotIsGettingWorried())
			r.levelHUD.PlayMascotWorriedAnim();

		if(changePrismaticsAtMoveComplete)
			if(OnPrismaticsChange != null)
				OnPrismaticsChange();

		if(OnMoved != null)
			OnMoved();

		MoveCurrentlyResolving = false;
	}

	public bool MascotIsGettingWorried() {
		if (!r.winLose.LevelIsInPlay())
			return false;
		return movesRemaining <= 5;
	}

	/// <summary>
	/// True when any object tagged FishTile is activated or is still gathering.
	/// </summary>
	private bool AnyFishActivating() {
		var fishTiles = GameObject.FindGameObjectsWithTag("FishTile");
		foreach (var tile in fishTiles) {
			var fish = tile.GetComponent<FishTile>();
			if ((fish && fish.Activated) || fish.goal.gatherable.Gathering)
				return true;
		}
		return false;
	}

	private bool AnyFishSwimming() {
		return GameObject.FindGameObjectWithTag("SwimmingFish") != null;
	}

	private bool AnyCollectorActive() {
		return GameObject.FindGameObjectWithTag("Collector") != null;
	}

	private bool AnyGoalTileMovingToUI() {
		return GameObject.FindGameObjectWithTag("OffBoard") != null;
	}

	private bool AnyColumnsLocked() {
		return r.tileLocking.ColumnsLockedCount() > 0;
	}
}
