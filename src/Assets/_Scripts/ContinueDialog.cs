/*
 * Shows an end-of-level choice to keep playing, either by paying currency or by watching a
 * rewarded ad, or to quit. SetupAndShow must run first: it fills the shared references through
 * Init, records which variant is open and picks the inset to display. Paying checks and spends 20
 * currency and then calls Continue(false), while the ad button only requests an ad, so the ad
 * reward arrives through a later Continue(true) call. Continue adds 5 to every Countdownable or
 * adds moves, depending on the stored variant, and then hides the dialog.
 */
using UnityEngine;
using TMPro;
using Firebase.Analytics;

public class ContinueDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;
    /// <summary>
    /// Stored here because Continue runs later, possibly from the ad flow, and needs to know which
    /// reward to apply.
    /// </summary>
    bool countdownType;
    #region Inspector variables
    [Header("Set in inspector")]
    [SerializeField] TextMeshProUGUI costText;
    [SerializeField] GameObject videoContinueButton;
    [SerializeField] GameObject Inset;
    [SerializeField] GameObject CountdownInset;
    [SerializeField] GameObject InsetPipeWarning;
    #endregion

    void Init()
    {
        // References are fetched only when one is missing, so repeated SetupAndShow calls reuse
        // them; a missing DialogAnims is only logged.
        if (!r || !dialogAnims)
        {
            r = Util.GlobalRefs();

            dialogAnims = GetComponent<DialogAnims>();
            if (!dialogAnims)
            {
                Debug.Log("DialogAnims missing on " + gameObject.name);
            }
        }
    }

	int CostToContinue = 20;

    public void SetupAndShow(bool countdownDialogType)
    {
        Init();
        countdownType = countdownDialogType;
        Inset.SetActive(!countdownDialogType);
        CountdownInset.SetActive(countdownDialogType);
        // Reset on every show so a warning left from an earlier quit attempt does not appear
        // again.
        if (InsetPipeWarning != null) { InsetPipeWarning.SetActive(false); }

        costText.text = CostToContinue.ToString();
        // The ad option is offered only if no ad continue was used in this level and a rewarded ad
        // is ready.
        videoContinueButton.SetActive(!r.levelLoader.PlayerAdContinuedOnceCurrentLevel && r.adShower.ARewardedAdIsReady());
        dialogAnims.Show();
    }

    public void ContinueButtonPressed()
    {
        // When the player can't afford it, the buy-coins dialog opens and this dialog stays up.
        if (r.currencyManager.CanAffordToSpend(CostToContinue))
        {
            r.currencyManager.TrySpendCurrency(CostToContinue);
            FirebaseAnalytics.LogEvent("ContinuedForHC");
            Continue(false);
        } else
        {
            r.dialogMG.ShowBuyCoinsDialog();
        }
    }

    public void VideoContinueButtonPressed()
    {
        // Only starts the ad; no reward is applied here.
        r.adShower.TryShowRewardedAd(AdShower.AdContext.Continue);
    }

    public void HideVideoContinueButton()
    {
        videoContinueButton.SetActive(false);
    }

    public void Continue(bool adContinued)
    {
        if (countdownType)
        {
            AddFiveToEachCountdownable();
        } else
        {
            r.movesMG.AddMovesToContinue();
        }
        if (adContinued)
        {
            r.levelLoader.PlayerAdContinued();
        }
        HideDialog();
    }

    void AddFiveToEachCountdownable()
    {
        Countdownable[] countdowns = FindObjectsOfType<Countdownable>();
        foreach (Countdownable countdown in countdowns)
        {
            countdown.AddCount(5);
        }
    }

    public void QuitButtonPressed()
    {
        // The first quit press can be diverted to the warning; once the warning is visible, a
        // second press skips this check and quits.
        if (r.fishPiperMG.Enabled && !InsetPipeWarning.activeSelf
            && TryShowFishPipeWarning())
        {
            return;
        }

        r.winLose.PlayerChoseQuitLevel();
        HideDialog();
    }

    bool TryShowFishPipeWarning()
    {
        if (InsetPipeWarning == null) { return false; }

        // A pipe level of 0 or below means there is nothing to warn about, so the quit goes ahead.
        if (r.fishPiperMG.fishPiperPipeLevel <= 0)
        {
            return false;
        }

        Inset.SetActive(false);
        CountdownInset.SetActive(false);
        InsetPipeWarning.SetActive(true);
        

        return true;
    }

    void HideDialog()
    {
        dialogAnims.Hide();
    }
}
