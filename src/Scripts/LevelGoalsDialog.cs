/*
 * Briefly shows a level's goals. It loads them, displays them and moves in. MovedIn schedules Hide
 * after 2.25 seconds. MovedOut then tries the piper fish spawn and then the level tutorial, in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelGoalsDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;

    GoalsDisplay goalsLoader;

    float duration = 2.25f;

    void SetRefs()
    {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
        goalsLoader = transform.Find("Panel").Find("Goals").GetComponent<GoalsDisplay>();
    }

    public void ShowAndHide(int levelNumber)
    {
        SetRefs();
        r.goalMG.LoadGoalsForLevel(levelNumber);

        goalsLoader.ShowCurrentGoals(false);

        dialogAnims.Show();
    }

    public void MovedIn()
    {
        // Invoked by method name on the DialogAnims component, delayed by duration seconds.
        dialogAnims.Invoke("Hide", duration);
    }

    public void MovedOut()
    {
        r.preLvBoosterMG.TryToSpawnPiperFish();
        r.lvTuts.TryShowLevelTutorial();
    }
}
