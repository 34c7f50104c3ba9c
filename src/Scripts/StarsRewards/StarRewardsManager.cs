/*
 * Keeps a star count saved in PlayerPrefs and unlocks a reward claim at StarsRequiredCount.
 * NewStarsEarned adds stars and, once the reward can be redeemed, may queue an arrow dialog
 * pointing at the button. Clicking the button opens either the claim dialog or an info dialog.
 * Claiming subtracts the required stars and writes the claimed key, which stops Start from queuing
 * the info dialog again. A separate tutorial moves the button onto the global canvas with an
 * arrow, and ReturnStarRewardsButton puts it back.
 */
using UnityEngine;

public class StarRewardsManager : MonoBehaviour
{
    [Header("Set")]
    public StarRewardsButton starRewardsButton;
    GlobalRefs r;
    Transform arrowT;

    public readonly int StarsRequiredCount = 20;
    public int StarsEarnedCount { get; private set; }

    string starsEarnedKey = "starsEarnedKey";
    public readonly string StarRewardsHasBeenClaimedKey = "starRewardsClaimed";

    void Awake()
    {
        r = Util.GlobalRefs();
        TryLoadAndUpdateStarsEarned();
    }

    void Start()
    {
      // The info dialog is queued only while no claim has been recorded and once the highest
      // scored level is above 1.
      if (WantShowStarRewardsInfoDialog() && r.score.HighestScoredLevel() > 1) 
      {
        r.dialogMG.EnqueueAndTryShowMapOnlyDialog(ShowStarRewardsDialog, false);
      } 
    }

  // for testing during dev
  public void TestEarningStars(int count) 
  {
    NewStarsEarned(count, 10);
    StarRewardsButton sBtn = FindObjectOfType<StarRewardsButton>();
    sBtn.enabled = false;
    sBtn.enabled = true;
  }

  public void NewStarsEarned(int count, int levelNumber)
  {
    // Zero counts and level 1 both leave the count and its saved value untouched.
    if (count == 0) return;
    if (levelNumber == 1) return;
    
    StarsEarnedCount += count;
    SaveStarsEarned();
    // The check runs after adding, so 18 + 3 = 21 reaches the threshold. The arrow nudge only
    // appears while the highest scored level is below 14.
    if (CanRedeem() && r.score.HighestScoredLevel() < 14)
      r.dialogMG.EnqueueAndTryShowMapOnlyDialog(ShowArrowForceDialog, false);
  }

  public void ShowArrowForceDialog() 
  {
    // Meant for the map only; while the levels view shows, it logs and returns without loading a
    // dialog.
    if (r.sceneMG.LevelsViewIsShowing())
    {
      Debug.Log("Can't");
      return;
    }
    GameObject lvlUpArrowGO = r.dialogMG.LoadDialog("ArrowForceButtonDialog");
    ArrowForceButtonDialog lvlUpArrowD = 
      lvlUpArrowGO.GetComponent<ArrowForceButtonDialog>();
    lvlUpArrowD.SetupAndShow(
      starRewardsButton.GetComponent<UnityEngine.UI.Button>(),
      -25f, new Vector2(-20f,-60f)
    );
  }

  public void CheckForShowStarRewardsTutorial()
  {
    if (r.score.HighestScoredLevel() == 2) EnqueueStarRewardsTutorial();
  }

  bool WantShowStarRewardsInfoDialog()
  {
    return !PlayerPrefs.HasKey(StarRewardsHasBeenClaimedKey);
  }

  void ShowStarRewardsDialog()
  {
    r.dialogMG.ShowDialogAnimsDialog("StarRewardsInfoDialog");
  }

  void UpdateDisplay()
  {
    starRewardsButton.UpdateDisplay(StarsEarnedCount);
  }

  public void RewardsButtonClicked()
  {
    if (CanRedeem()) ShowClaimDialog();

    else ShowInfoDialog();
  }

  void ShowInfoDialog()
  {
    GameObject rewardsInfoDialogGO = r.dialogMG.LoadDialog("RewardsInfoDialog");

    string starsNeededDescription = 
      "Collect " + StarsNeededCount() + " more stars to open!";

    RewardsInfoDialog rewardsInfoDialog = 
      rewardsInfoDialogGO.GetComponent<RewardsInfoDialog>();

    rewardsInfoDialog.SetupAndShow("Star", starsNeededDescription, false);
  }

  void ShowClaimDialog()
  {
    GameObject rewardsClaimDialogGO=r.dialogMG.LoadDialog("StarRewardsClaimDialog");

    RewardsClaimDialog rewardsClaimDialog = 
                              rewardsClaimDialogGO.GetComponent<RewardsClaimDialog>();

    rewardsClaimDialog.SetupAndShow(PrizesClaimed);
  }

  public void PrizesClaimed()
  {
    // Surplus stars carry over: 23 becomes 3. This is reached through ShowClaimDialog, which
    // RewardsButtonClicked opens only when CanRedeem is true.
    StarsEarnedCount -= StarsRequiredCount;
    PlayerPrefs.SetString(StarRewardsHasBeenClaimedKey, "yes");
    PlayerPrefs.Save();
    SaveAndUpdateStarsEarned();
  }
    
  void TryLoadAndUpdateStarsEarned()
  {
    // Without a saved key, the count stays at its default of 0.
    if (PlayerPrefs.HasKey(starsEarnedKey))
    {
      StarsEarnedCount = PlayerPrefs.GetInt(starsEarnedKey);
    }
    UpdateDisplay();
  }

  void SaveAndUpdateStarsEarned()
  {
      SaveStarsEarned();
      UpdateDisplay();
  }

  void SaveStarsEarned()
  {
    PlayerPrefs.SetInt(starsEarnedKey, StarsEarnedCount);
    PlayerPrefs.Save();
  }

  public bool CanRedeem()
  {
    return (StarsNeededCount() == 0);
  }

  int StarsNeededCount()
  {
    // Clamped at 0 so a surplus never gives a negative need. With 25 earned, max(0, -5) = 0 and
    // CanRedeem is true; with 12 earned, the info text asks for 8.
    return Mathf.Max(0, StarsRequiredCount - StarsEarnedCount);
  }

  void EnqueueStarRewardsTutorial()
  {
    r.dialogMG.EnqueueAndTryShowMapOnlyDialog(
      ShowStarRewardsTutorial, false
    );
  }

  public void ShowStarRewardsTutorial()
  {
    Vector2 localDestination = new Vector2(-100,-110);

    // worldPositionStays true keeps the button where it is on screen while it moves to the global
    // canvas. Sibling index 3 sets its drawing order among that canvas's children.
    starRewardsButton.transform.SetParent(r.globalCanvasT, true);
    starRewardsButton.transform.SetSiblingIndex(3);

    GlobalTutorialDialog glTutD = 
      r.dialogMG.LoadDialog("GlobalTutorialDialog").GetComponent<GlobalTutorialDialog>();

    glTutD.SetupAndShow(
      "Collect 20 stars to get Star Rewards!",
      localDestination,
      -25f, 
      ReturnStarRewardsButton,
      "Continue"
    );

    // The arrow moves from the dialog onto the button and sits at localDestination in the button's
    // space. ReturnStarRewardsButton, passed above as the dialog callback, destroys it.
    arrowT = glTutD.transform.Find("TutorialArrow");
    arrowT.SetParent(starRewardsButton.transform);
    arrowT.GetComponent<RectTransform>().anchoredPosition = localDestination;
  }

  public void ReturnStarRewardsButton()
  {
    Destroy(arrowT.gameObject);
    starRewardsButton.GetComponent<DefaultUIPositionSaver>().Restore();
  }
}
