/*
 * Shows a level's start screen with its number, the pre-level booster buttons and, if a Stars
 * child exists, the stars earned. Play pauses music, hides the dialog, loads the level, switches
 * the scene view and sends the chosen boosters on. CloseDialog returns to the map.
 */
using UnityEngine;
using TMPro;

public class LevelStartDialog : MonoBehaviour
{
    [Header("Set")]
    public TextMeshProUGUI levelNumberText;

    GlobalRefs r;
    DialogAnims dialogAnims;

    StarsDisplay starsDisplay;
    int currentLevelNumber;
    PreLevelBoosterButtons preLevelBoostBtns;

    void SetRefs()
    {
        // r marks that the child lookups are done, so they run only once per instance.
        if (!r)
        {
            r = Util.GlobalRefs();
            Transform panelT = transform.Find("Panel");
            Transform starsT = panelT.Find("Stars");
            // The Stars child is optional; without it, the star display is skipped in
            // SetupAndShow.
            if (starsT)
                starsDisplay = starsT.GetComponent<StarsDisplay>();
            
            preLevelBoostBtns = panelT.Find("PreLevelBoosters").GetComponent<PreLevelBoosterButtons>();
        }
        // Logs a warning on every call while the inspector field is unassigned; SetupAndShow
        // writes to it right after.
        if (levelNumberText == null)
        {
            Debug.LogWarning("Set Level Number Text");
        }
    }

    public void SetupAndShow(int levelNumber)
    {
        SetRefs();
        // Stored so Play loads the same level that was shown.
        currentLevelNumber = levelNumber;
        levelNumberText.text = "Level " + levelNumber;
        preLevelBoostBtns.SetBoosterAvailability(levelNumber);

        if (starsDisplay)
        {
            int starsEarned = r.score.CalculateStarsEarnedForLevel(levelNumber);
            starsDisplay.UpdateDisplay(starsEarned);
        }

        dialogAnims = GetComponent<DialogAnims>();
        dialogAnims.Show();
    }

    public void Play()
    {
        r.audioPlayer.PauseMusic();
        dialogAnims.Hide();
        r.levelLoader.LoadLevel(currentLevelNumber); 
        r.sceneMG.ShowLevels();

        // Boosters are handed over after the level load call.
        preLevelBoostBtns.SendChosenBoostersToMG();
    }

    public void CloseDialog()
    {
        // An inactive dialog ignores the close, so it does not switch to the map.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        r.sceneMG.TryShowMap();
        dialogAnims.Hide();
    }
}
