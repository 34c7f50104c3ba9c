/*
 * Switches the scene between the map and the level view, always hiding and cleaning up everything
 * before turning one view on. Awake caps the frame rate at 60 in the editor and 30 elsewhere.
 * Start initializes the booster hub, option menu and moves manager. It then opens the map if any
 * level has been scored; otherwise it loads level 1 and shows the levels view. Showing the map
 * raises OnMapShowing and unloads unused assets.
 */
using UnityEngine;

public class MatchySceneManager : MonoBehaviour {
	public delegate void MapShowAction();
	public static event MapShowAction OnMapShowing;

	private GlobalRefs r;

	private void Awake() {
		r = Util.GlobalRefs();

		if(Application.isEditor)
			Application.targetFrameRate = 60;
		else
			Application.targetFrameRate = 30;
	}

	private void Start() {
		InitHiddenClasses();
		// if we have already scored any level, play the map music
		if (r.score.HighestScoredLevel() > 0)
			ShowMap();
		else {
			r.levelLoader.LoadLevel(1);
			ShowLevels();
		}

		Firebase.Analytics.FirebaseAnalytics.LogEvent("firebaseTestEvent");
	}

	private void InitHiddenClasses() {
		r.boosterHub.Init();
		r.optionMenu.Init();
		r.movesMG.TryInit();
	}

	public void ShowLevels() {
		// Returns early when the levels view is already active; otherwise HideAndCleanupAll would
		// kill the running level.
		if (r.levelsGO.activeSelf)
			return;

		TurnOnLevelsView();
		r.levelHUD.ShowScore();

		r.mainBGGO.SetActive(true);
	}

	private void TurnOnLevelsView() {
		HideAndCleanupAll();
		r.levelsGO.SetActive(true);

		r.mapCamera.Lock();
		r.levelHUD.SetRefs();
		r.levelHUD.trayAnimation.Show();

		r.audioHelper.TryPlayLevelMusic();
	}

	public void TryShowMap() {
		if(r.mapGO.activeSelf)
			return;
		ShowMap();
	}

	private void ShowMap() {
		HideAndCleanupAll();
		r.mapCamera.Unlock();
		r.sidebarGO.SetActive(true);
		r.MapUIGroupT.gameObject.SetActive(true);
		r.mapGO.SetActive(true);
		r.hudCurrencyTrayAnim.Show();

		// Null means no subscribers.
		if(OnMapShowing != null)
			OnMapShowing();
		Resources.UnloadUnusedAssets();

		r.audioHelper.TryPlayMapMusic();
		r.dialogMG.TryShowQueuedDialog();
	}

	private void HideAndCleanupAll() {
		// The level is killed only while the levels view is active, before that view is switched
		// off.
		if(r.levelsGO.activeInHierarchy)
			r.levelLoader.TryKillCurrentLevel();
		r.levelsGO.SetActive(false);
		r.MapUIGroupT.gameObject.SetActive(false);
		r.mapGO.SetActive(false);
		r.boosterHub.trayAnimation.Hide();
		r.levelHUD.trayAnimation.Hide();
		r.hudCurrencyTrayAnim.Hide();
		r.levelHUD.HideScore();
		r.sidebarGO.SetActive(false);
		r.spriteDarkScreen.FadeOut(null);
	}

	public bool LevelsViewIsShowing() {
		return r.levelsGO.activeSelf;
	}
}
