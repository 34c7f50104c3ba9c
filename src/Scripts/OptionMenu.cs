/*
 * Toggles the options panel with a faded backdrop and handles the exit-level button. Init
 * subscribes to the tutorial-over and level-over events that show and hide the button, and it
 * starts with the button hidden.
 */
using UnityEngine;
public class OptionMenu : MonoBehaviour {
	private GlobalRefs r;
	GameObject exitLevelButton;
	public void Init() {
		r = Util.GlobalRefs();
		LevelTutorials.OnTutorialOver += ShowExitLevelButton;
		WinLose.OnLevelOver += HideExitLevelButton;
		exitLevelButton = transform.Find("ExitLevelButton").gameObject;
		HideExitLevelButton(false);
	}

	public void ToggleActive() {
		gameObject.SetActive(!gameObject.activeSelf);
		if(gameObject.activeSelf)
			r.uiDarkScreen.FadeIn(gameObject);
		else
			r.uiDarkScreen.FadeOut(gameObject);
	}

	/// <summary>
	/// When fish piper is on at level above 0, the dialog is always shown. Otherwise, if no move
	/// has been used yet, the level ends and the map opens without asking; any other case shows the
	/// dialog. The panel closes in every case.
	/// </summary>
	public void ExitButtonPressed() {
		if (r.fishPiperMG.Enabled && r.fishPiperMG.fishPiperPipeLevel > 0) {
			var dialog = r.dialogMG.LoadDialog("QuitLevelDialog").GetComponent<QuitLevelDialog>();
			dialog.ShowDialog();
		}
		else if (r.movesMG.movesRemaining == r.levelLoader.CurrentLevelGoals().moves) {
			r.winLose.ForceLevelEnd();
			r.sceneMG.TryShowMap();
		}	else {
			var dialog = r.dialogMG.LoadDialog("QuitLevelDialog").GetComponent<QuitLevelDialog>();
			dialog.ShowDialog();
		}

		gameObject.SetActive(false);
		r.uiDarkScreen.FadeOut(gameObject);
	}

	public void ShowExitLevelButton() {
		exitLevelButton.SetActive(true);
	}

	/// <summary>
	/// The bool parameter lets this method subscribe to WinLose.OnLevelOver.
	/// </summary>
	private void HideExitLevelButton(bool levelCompleted = false) {
		exitLevelButton.SetActive(false);
	}
}
