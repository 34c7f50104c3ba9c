/*
 * Runs a lives dialog: on show it caches child UI references, then polls the lives manager once a
 * second to close itself when lives are full, refresh the timer or count text, and toggle the
 * video button. Buttons spend currency on a full refill or request a rewarded ad, and closing at
 * zero lives goes on to the ad.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Firebase.Analytics;

public class LivesDialog : MonoBehaviour
{
    GlobalRefs r;
    DialogAnims dialogAnims;
    TextMeshProUGUI timeLeftText;
    GameObject videoButtonGO;

    readonly int costForFullLives = 25;

    /// <summary>
    /// Resolves references once; a set r makes later calls return early, so the Find paths run only
    /// on the first show.
    /// </summary>
    void SetRefs()
    {
        if (r)
        {
            return;
        }

        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
        Transform panelT = transform.Find("Panel");
        Transform insetT = panelT.Find("Inset");
        Transform buttonsT = panelT.Find("Buttons");
        Transform textBoxT = insetT.Find("TextBox");

        timeLeftText = textBoxT.Find("TimerText").GetComponent<TextMeshProUGUI>();
        videoButtonGO = buttonsT.Find("VideoButton").gameObject;
    }

    public void TrySetupAndShow()
    {
        SetRefs();

        // Clearing earlier repeats keeps a reopened dialog from stacking duplicate polls; zero
        // delay makes the first update immediate.
        CancelInvoke();
        InvokeRepeating("UpdateDialogState", 0, 1);
        InvokeRepeating("UpdateTimeLeftDisplay", 0, 1);
        InvokeRepeating("UpdateVideoButtonStatus", 0, 1);


        dialogAnims.Show();
    }

    void UpdateDialogState()
    {
        if (r.livesMG.LivesFull())
        {
            dialogAnims.Hide();
        }
    }

    void UpdateTimeLeftDisplay()
    {
        if (r.livesMG.livesLeft < LivesManager.maxLives)
        {
            timeLeftText.text = r.livesMG.TimeToNextLife();
        }
        else
        {
            // With 5 max and 5 left this shows "5/5".
            timeLeftText.text = r.livesMG.livesLeft + "/" + LivesManager.maxLives.ToString();
        }
    }

    public void TryBuyFullLives()
    {
        if (!r.currencyManager.CanAffordToSpend(costForFullLives))
        {
            r.dialogMG.ShowBuyCoinsDialog();
            return;
        }

        r.currencyManager.TrySpendCurrency(costForFullLives);
        FirebaseAnalytics.LogEvent("RefilledLivesForHC");
        r.livesMG.RefillAllLives();
        dialogAnims.Hide();
    }

    public void TryWatchVideo()
    {
        if (r.adShower.ARewardedAdIsReady())
        {
            r.adShower.TryShowRewardedAd(AdShower.AdContext.Energy);
        }
        else
        {
            UpdateVideoButtonStatus();
        }
    }

    void UpdateVideoButtonStatus()
    {
        // Full lives override the manager's answer and hide the button.
        videoButtonGO.SetActive(r.livesMG.CanWatchVideoForEnergy());
        if (r.livesMG.LivesFull())
        {
            videoButtonGO.SetActive(false);
        }
    }

    public void HideDialog()
    {
        dialogAnims.Hide();
        // With no lives left, closing moves straight on to the ad when the manager allows one.
        if (r.livesMG.livesLeft == 0  && r.livesMG.CanWatchVideoForEnergy())
        {
            TryWatchVideo();
        }
    }
}
