/*
 * Tracks a pool of up to five lives by storing one moment, timeAtFull, when the pool will be full
 * again, and works out the current count from how far away that moment is. Spending a life pushes
 * timeAtFull one regen period later and earning one pulls it one period earlier. Both times, along
 * with the unlimited-lives deadline, are saved through saveLoad as file-time longs. Awake loads
 * the saved times before the first refresh, and after that a repeating call refreshes the count,
 * text, buy button and squash animations every second. A separate saved timestamp puts a one-day
 * cooldown on watching a rewarded video for a life, and debug builds skip that cooldown.
 */
using UnityEngine;
using System;
using TMPro;

public class LivesManager : MonoBehaviour
{
    private TextMeshProUGUI livesText;
    private TextMeshProUGUI timeText;
    private GlobalRefs r;

    /// <summary>
    /// Left at its default, DateTime.MinValue, when nothing is saved, so a new player counts as
    /// full.
    /// </summary>
    private DateTime timeAtFull;
    private DateTime unlimitedLivesUntil = DateTime.Now;
    /// <summary>
    /// One life regenerates every 1800 seconds, that is 30 minutes.
    /// </summary>
    private TimeSpan timeForOne = TimeSpan.FromSeconds(1800);

    private string livesKey = "TimeStampLog";
    private string unlimitedKey = "LimitlessTimeStampLog";
    private string timeSinceLastEnergyVideoKey = "tSLEVK";
    private TimeSpan energyVideoCooldown = TimeSpan.FromDays(1);
    private DateTime timeSinceLastEnergyVideo;

    private GameObject infinityGO;
    private float secsToFull;
    private float secsToNextLife;
    [NonSerialized] public int livesLeft;
    public const int maxLives = 5;
    private GameObject buyButtonGO;

    [Header("Set in inspector")]
    public ContinuousSquashStretch[] squashers;

    private void Awake()
    {
        r = Util.GlobalRefs();
        livesText = transform.Find("Icon").Find("LivesText").GetComponent<TextMeshProUGUI>();
        infinityGO = transform.Find("Icon").Find("Infinity").gameObject;
        timeText = transform.Find("TimeText").GetComponent<TextMeshProUGUI>();
        buyButtonGO = transform.Find("BuyButton").gameObject;

        TryLoadLivesTime();
        UpdateLivesLeft();
    }

    private void Start()
    {
        // Refreshes every second, starting one second in. The FirstMoved subscription spends a
        // life each time MovesManager raises that event.
        InvokeRepeating("UpdateLivesLeft", 1f, 1f);
        MovesManager.FirstMoved += SpendALife;
    }

    private void OnDestroy()
    {
        // Unsubscribes from the static event so it stops calling into a destroyed object.
        MovesManager.FirstMoved -= SpendALife;
    }

    public bool LivesFull()
    {
        return livesLeft == maxLives;
    }

    private void UpdateLivesLeft()
    {
        // Unlimited mode wins over the normal countdown: the count is pinned at max and the timer
        // shows the time left on the deadline.
        if (unlimitedLivesUntil > DateTime.Now)
        {
            infinityGO.SetActive(true);
            livesLeft = maxLives;
            livesText.gameObject.SetActive(false);
            timeText.gameObject.SetActive(true);
            TimeSpan remaining = unlimitedLivesUntil - DateTime.Now;
            timeText.text = Util.FormattedTimeCondensed((float)remaining.TotalSeconds);
        }
        else if (timeAtFull <= DateTime.Now)
        {
            livesLeft = maxLives;
            timeText.text = "Full";
            infinityGO.SetActive(false);
            livesText.gameObject.SetActive(true);
        }
        else
        {
            // Example: timeAtFull 2000 seconds away gives Ceil(2000 / 1800) = 2 missing, so 3
            // lives, and 2000 % 1800 = 200 seconds to the next life.
            secsToFull = (float)((timeAtFull - DateTime.Now).TotalSeconds);
            float secondsForOne = (float)timeForOne.TotalSeconds;
            livesLeft = maxLives - (int)Mathf.Ceil(secsToFull / secondsForOne);
            secsToNextLife = secsToFull % secondsForOne;
            timeText.text = TimeToNextLife();
            infinityGO.SetActive(false);
            livesText.gameObject.SetActive(true);
        }

        livesText.text = livesLeft.ToString();
        buyButtonGO.SetActive(livesLeft < maxLives);
        if (livesLeft == maxLives)
        {
            PauseSquashers();
        }
        else
        {
            UnPauseSquashers();
        }
        // Out of lives with the video cooldown over but no rewarded ad ready, so the ad shower is
        // asked to load one.
        if (livesLeft == 0 && EnergyVideoCooledDown() && !r.adShower.ARewardedAdIsReady())
        {
            r.adShower.TryLoadAds();
        }
    }

    public void SetUnlimitedLivesUntil(DateTime newTime)
    {
        // Only ever extends the deadline: an earlier time is ignored.
        if (newTime < unlimitedLivesUntil)
        {
            return;
        }
        unlimitedLivesUntil = newTime;
        SaveLivesTime();
    }

    public void SpendALife()
    {
        // livesLeft is the value from the latest refresh. Nothing is spent at zero lives or while
        // unlimited lives are active.
        if (livesLeft <= 0 || unlimitedLivesUntil > DateTime.Now)
        {
            return;
        }
        // When full, timeAtFull may be far in the past, so the countdown restarts from now.
        // Otherwise one more period is stacked on the existing future time.
        if (livesLeft == maxLives)
        {
            timeAtFull = DateTime.Now + timeForOne;
        }
        else
        {
            timeAtFull += timeForOne;
        }
        SaveLivesTime();
    }

    public void EarnALife()
    {
        if (livesLeft >= maxLives)
        {
            return;
        }
        // The display catches up on the next one-second refresh.
        timeAtFull -= timeForOne;
        SaveLivesTime();
    }

    public void RefillAllLives()
    {
        // Setting timeAtFull to now makes the refresh take the full branch at once.
        timeAtFull = DateTime.Now;
        UpdateLivesLeft();
        SaveLivesTime();
    }

    public string TimeToNextLife()
    {
        return Util.FormattedTimeCondensed(secsToNextLife);
    }

    private void SaveLivesTime()
    {
        // Both deadlines are always written together, so each save keeps the pair consistent.
        r.saveLoad.SaveLong(livesKey, timeAtFull.ToFileTime());
        r.saveLoad.SaveLong(unlimitedKey, unlimitedLivesUntil.ToFileTime());
    }

    private void TryLoadLivesTime()
    {
        if (r.saveLoad.KeyExists(livesKey))
        {
            timeAtFull = DateTime.FromFileTime(r.saveLoad.LoadLong(livesKey));
        }

        if (r.saveLoad.KeyExists(unlimitedKey))
        {
            unlimitedLivesUntil = DateTime.FromFileTime(r.saveLoad.LoadLong(unlimitedKey));
            ValidateUnlimitedLivesUntil();
        }
    }

    private void ValidateUnlimitedLivesUntil()
    {
        // TimeSpan.Days counts whole days. 3 days 1 hour is capped to now plus 2 days, but 2 days
        // 23 hours is kept.
        if ((unlimitedLivesUntil - DateTime.Now).Days > 2)
        {
            unlimitedLivesUntil = DateTime.Now + TimeSpan.FromDays(2);
            SaveLivesTime();
        }
    }

    private void PauseSquashers()
    {
        foreach (var squasher in squashers)
        {
            squasher.Paused = true;
        }
    }

    private void UnPauseSquashers()
    {
        foreach (var squasher in squashers)
        {
            squasher.Paused = false;
        }
    }

    public void TryShowBuyLivesDialog()
    {
        // Returns early when lives are full or a LivesDialog already exists, so no duplicate
        // dialog opens.
        if (LivesFull())
        {
            return;
        }
        LivesDialog dialog = FindObjectOfType<LivesDialog>();
        if (dialog)
        {
            return;
        }
        GameObject dialogGO = r.dialogMG.LoadDialog("BuyLivesDialog");
        dialog = dialogGO.GetComponent<LivesDialog>();
        if (dialog)
        {
            dialog.TrySetupAndShow();
        }
    }

    public void VideoWatchedSuccess()
    {
        // Grants the life, records the watch time that starts the next one-day cooldown, then
        // closes any open lives dialog.
        EarnALife();
        timeSinceLastEnergyVideo = DateTime.Now;
        r.saveLoad.SaveDateTime(timeSinceLastEnergyVideoKey, timeSinceLastEnergyVideo);
        LivesDialog dialog = FindObjectOfType<LivesDialog>();
        if (dialog)
        {
            dialog.HideDialog();
        }
    }

    public bool CanWatchVideoForEnergy()
    {
        // A video is offered only when the cooldown has passed and an ad is actually loaded.
        return EnergyVideoCooledDown() && r.adShower.ARewardedAdIsReady();
    }

    public bool EnergyVideoCooledDown()
    {
        if (Debug.isDebugBuild)
        {
            return true;
        }
        // Get DateTime
        if (r.saveLoad.KeyExists(timeSinceLastEnergyVideoKey))
        {
            // Reread from storage on each call. With no key the field stays at DateTime.MinValue,
            // so the interval is huge and the cooldown counts as over.
            timeSinceLastEnergyVideo = r.saveLoad.LoadDateTime(timeSinceLastEnergyVideoKey);
        }
        TimeSpan cur_interval = DateTime.Now.Subtract(timeSinceLastEnergyVideo);
        bool shouldShow = cur_interval > energyVideoCooldown;
        return shouldShow;
    }
}
