/*
 * Shows the end-of-level summary: the level number, the current goals, the score, and stars worked
 * out from that score. Continue hides the dialog. It then loads level 2 when the highest scored
 * level is 1, and otherwise goes to the map.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelCompleteDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;

    [Header("Set")]
    public TextMeshProUGUI levelNumberText;
    [Header("Set")]
    public TextMeshProUGUI scoreText;
    public Transform goalsT;
    public GameObject goalCompleteItemPrefab;

    StarsDisplay starsDisplay;

    private GoalsDisplay goalsLoader;

    void SetRefs()
    {
        // r marks that the lookups are done, so they run only once.
        if (r)
        {
            return;
        }

        r = Util.GlobalRefs();

        Transform panelT = transform.Find("Panel");
        starsDisplay = panelT.Find("Stars").GetComponent<StarsDisplay>();
        goalsLoader = goalsT.GetComponent<GoalsDisplay>();
    }

    public void SetupAndShow(int levelNumber, List<GoalItemType> goalItems)
    {
        SetRefs();
        levelNumberText.text = "Level " + levelNumber;
        goalsLoader.ShowCurrentGoals(false);

        scoreText.text = r.score.currentScore.ToString();

        starsDisplay.ShowWinStars(r.score.CalculateStarsEarned(r.score.currentScore, levelNumber));

        // dialogAnims is only assigned here, so Continue relies on SetupAndShow having run first.
        dialogAnims = GetComponent<DialogAnims>();
        dialogAnims.Show();
    }

    public void Continue()
    {
        // An inactive dialog ignores Continue, so a hidden instance cannot trigger a level load or
        // a map switch.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        dialogAnims.Hide();
        
        // After the first level, the player goes straight into level 2 instead of the map.
        if (r.score.HighestScoredLevel() == 1)
        {
            r.levelLoader.LoadLevel(2);
        }
        else
        {
            r.sceneMG.TryShowMap();
        }
    }
}
