/*
 * Grants a reward every ten levels. The saved lastLevelRewardedKey holds the level at which the
 * last reward was claimed, and the next one opens once the highest scored level plus one reaches
 * that value plus ten. The button display refreshes ten frames after start and after each claim,
 * and each claim moves the saved level up by ten. Until anything has been claimed, a pointer
 * dialog is queued to direct the player to the button. Awake seeds a starting value for players
 * already past level 20.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LvUpRewardsManager : MonoBehaviour
{
    [Header("Set")]
    public LvUpRewardsButton lvUpRewardsButton;

    private GlobalRefs r;
    private readonly int levelsNeededCount = 10;
    private readonly string lastLevelRewardedKey = "lastLevelRewardedKey";

    private void Awake()
    {
        r = Util.GlobalRefs();
        CheckForExistingPlayerNeverCollected();
    }

    private void Start()
    {
        StartCoroutine("UpdateAfterTenFrames");
    }

    IEnumerator UpdateAfterTenFrames()
    {
        // Yields one frame per pass and calls UpdateDisplay on the pass where i is 10, after ten
        // yielded frames.
        for (int i = 0; i <= 10; i++)
        {
            if (i == 10)
            {
                UpdateDisplay();
            }

            yield return null;
        }
    }

    public void UpdateDisplay(bool bump=false) {
        lvUpRewardsButton.UpdateDisplay(CanRedeem(), NextRewardsLevel(), bump);
        // The pointer dialog is queued only while a reward is redeemable and nothing has ever been
        // claimed, that is while the key is absent.
        if (CanRedeem() && !r.saveLoad.KeyExists(lastLevelRewardedKey))
        {
            r.dialogMG.EnqueueAndTryShowMapOnlyDialog(ShowArrowForceDialog);
        }
    }

    public void ShowArrowForceDialog()
    {
        // Skipped while the levels view is showing.
        if (r.sceneMG.LevelsViewIsShowing())
        {
            Debug.Log("Can't");
            return;
        }
        GameObject dialogGO = r.dialogMG.LoadDialog("ArrowForceButtonDialog");
        ArrowForceButtonDialog dialog = dialogGO.GetComponent<ArrowForceButtonDialog>();
        dialog.SetupAndShow(lvUpRewardsButton.GetComponent<Button>(), 25f, new Vector2(20, -60));
    }

    public void RewardsButtonClicked() {
        if (CanRedeem()) {
            ShowClaimDialog();
        } else {
            ShowInfoDialog();
        }
    }

    private void ShowInfoDialog() {
        GameObject dialogGO = r.dialogMG.LoadDialog("RewardsInfoDialog");
        RewardsInfoDialog dialog = dialogGO.GetComponent<RewardsInfoDialog>();
        string info = "Complete " + LevelsRemaining() + " more levels to open!";
        dialog.SetupAndShow("Level Up", info);
    }

    private void ShowClaimDialog() {
        GameObject dialogGO = r.dialogMG.LoadDialog("LvRewardsClaimDialog");
        RewardsClaimDialog dialog = dialogGO.GetComponent<RewardsClaimDialog>();
        dialog.SetupAndShow(PrizesClaimed);
    }

    public int LevelsRemaining() {
        // Example: last rewarded 10 and highest scored level 14 gives 10 + 10 - 15 = 5 levels
        // remaining. Values at or below zero clamp to 0.
        int val = LastRewardedLevelNumber() + levelsNeededCount - (r.score.HighestScoredLevel() + 1);
        if (val <= 0) {
            return 0;
        }
        return val;
    }

    private int NextRewardsLevel() {
        return LastRewardedLevelNumber() + levelsNeededCount;
    }

    private int LastRewardedLevelNumber() {
        if (r.saveLoad.KeyExists(lastLevelRewardedKey)) {
            return r.saveLoad.LoadInt(lastLevelRewardedKey);
        } else {
            return 0;
        }
    }

    public void PrizesClaimed() {
        // Advances from the last rewarded level, not from current progress. A player far ahead can
        // still redeem again after UpdateDisplay refreshes.
        r.saveLoad.SaveInt(lastLevelRewardedKey, LastRewardedLevelNumber() + levelsNeededCount);
        UpdateDisplay();
    }

    public bool CanRedeem() {
        return LevelsRemaining() <= 0;
    }

    // Adds lastLevelRewarded value to existing players once, so they don't start at zero
    private void CheckForExistingPlayerNeverCollected()
    {
        int highest = r.score.HighestScoredLevel() + 1;
        // Example: highest scored 34 gives highest 35, so rewardsEarned 3 and roundedLevel 30, and
        // 20 is saved. LevelsRemaining is then 20 + 10 - 35, which is below zero, so one reward is
        // claimable right away.
        if (LastRewardedLevelNumber() == 0 && highest > 20)
        {
            int rewardsEarned = highest / levelsNeededCount;
            int roundedLevel = rewardsEarned * levelsNeededCount;
            r.saveLoad.SaveInt(lastLevelRewardedKey, roundedLevel - levelsNeededCount);
        }
    }
}
