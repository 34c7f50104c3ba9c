/*
 * Drives the star-rewards HUD button. When it is enabled, up to three star images fly from the
 * next-level button through its star slots to the rewards icon, one every quarter second. Each
 * arrival bumps the icon, plays a chime and a sparkle, and raises the displayed count. The label
 * and slider show progress toward the manager's required total and switch to Open at or past it.
 * Once every wanted star has arrived, the manager checks whether to show its tutorial.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent(typeof(DefaultUIPositionSaver))]
public class StarRewardsButton : MonoBehaviour
{
    [Header("Set")]
    public Slider slider;
    public TextMeshProUGUI countText;

    /// <summary>
    /// This is only a default; SetRefs replaces it with the manager's StarsRequiredCount.
    /// </summary>
    int starsRequired = 20;

    NextLevelButton nxtLvBtn;
    GameObject bubblesGO;

    /// <summary>
    /// Chooses which star slot the next flying star passes through; it wraps back to 0 after the
    /// last slot.
    /// </summary>
    int slotIndex = 0;
    GlobalRefs r;
    /// <summary>
    /// Counts the stars already shown on this button; StarsWanted subtracts it from the manager's
    /// total.
    /// </summary>
    int starsEarned = 0;
    BumpShakeAnimation bumpShaker;
    ContinuousSquashStretch continuous;

    void Awake()
    {
        if (!r) { SetRefs(); }
        if (countText == null)
        {
            Debug.LogWarning("Set Count Text");
        }
    }
    void SetRefs()
    {
        // r also works as a done flag, so repeated calls from UpdateDisplay reuse the references
        // found the first time.
        if (!r)
        {
            r = Util.GlobalRefs();
            starsRequired = r.starRewardsMG.StarsRequiredCount;
            bumpShaker = transform.Find("RewardsIcon").GetComponent<BumpShakeAnimation>();
            continuous = GetComponent<ContinuousSquashStretch>();

            nxtLvBtn = FindObjectOfType<NextLevelButton>();
            bubblesGO = transform.Find("Bubbles").gameObject;
            if(nxtLvBtn.starSlots.Length<3)
            {
                Debug.LogWarning("Set!");
            }
        }
    }

    void OnEnable()
    {
        CheckForNeedToAnimateStars();
    }

    void CheckForNeedToAnimateStars()
    {
        if (StarsWanted() > 0)
        {
            slotIndex = 0;
            // starsEarned changes only when a star arrives, so StarsWanted stays fixed in this
            // loop: 3 wanted schedules stars at 0.5, 0.75 and 1.0 seconds.
            for (int i = 0; i < StarsWanted(); i++)
            {
                Invoke("InstantiateNewAnimatedStar", (i*0.25f)+0.5f);
            }
        }
    }

    void InstantiateNewAnimatedStar()
    {
        if(slotIndex>=nxtLvBtn.starSlots.Length)
        {
            slotIndex = 0;
        }

        // There are four points and three legs: button to slot, a stay on the slot while the star
        // grows from 1.35 to 1.4, then slot to icon. There is one speed, easing and sound for each
        // leg.
        List<Transform> points = new List<Transform>()
        { nxtLvBtn.transform, nxtLvBtn.starSlots[slotIndex], nxtLvBtn.starSlots[slotIndex], bumpShaker.transform };
        List<Vector3> scales = new List<Vector3>()
        { Vector3.one * 0.1f, Vector3.one * 1.35f, Vector3.one *1.4f, Vector3.one*0.25f };
        List<float> speeds = new List<float>()
        { 4,1.25f,2 };
        List<Util.Ease> easings = new List<Util.Ease>()
        { Util.Ease.EaseIn, Util.Ease.None, Util.Ease.EaseIn };
        List<AudioClip> sounds = new List<AudioClip>()
        { r.audioRefs.PanelSlide, null, r.audioRefs.PanelSlide };

        GameObject theStarGO = Instantiate(r.prefabs.animatedImageStar, points[0].position, Quaternion.identity, r.globalCanvasT);
        theStarGO.SetActive(false);
        AnimatedImage ai = theStarGO.GetComponent<AnimatedImage>();
        // The string "StarArrived" given here names the public method below.
        ai.Setup(points, scales, speeds, easings, sounds, gameObject, "StarArrived");
        slotIndex++;
    }

    public int StarsWanted()
    {
        // For example, if the manager reports 5 earned and 3 are already shown, 2 are wanted; more
        // than 3 is capped at 3.
        int starsWanted = r.starRewardsMG.StarsEarnedCount - starsEarned;
        if(starsWanted>3)
        {
            Debug.LogWarning("shouldn't be more than 3");
            return 3;
        }
        return starsWanted;
    }

    public void StarArrived()
    {
        // The effects play only while the icon's BumpShakeAnimation exists; the count still goes
        // up without it.
        if (bumpShaker)
        {
            bumpShaker.PlayMiniBumpAnimation();

            r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.GoalAchievedChimes, 0.75f);
            r.objectsPool.CreateAndSet(r.prefabs.largeSparkleShockFX, bumpShaker.transform.position, transform.parent.parent);
        }
        starsEarned++;
        // Clamping keeps the displayed count from passing the manager's total.
        if (starsEarned > r.starRewardsMG.StarsEarnedCount) { Debug.LogWarning("Too many stars sent"); starsEarned = r.starRewardsMG.StarsEarnedCount; }
        UpdateDisplay(starsEarned);

        // The last star of a batch brings the wanted count to zero and starts the tutorial check.
        if(StarsWanted()==0)
        {
            AnimationCompleted();
        }
    }

    void AnimationCompleted()
    {
        r.starRewardsMG.CheckForShowStarRewardsTutorial();
    }

    public void UpdateDisplay(int newStarsEarned)
    {
        SetRefs();     

        starsEarned = newStarsEarned;
        // With 20 required, 20 or more shows Open with a full slider; 7 shows "7/20" with the
        // slider at 0.35.
        if (starsEarned >= starsRequired)
        {
            //Open
            countText.text = "Open";
            slider.value = 1f;

            if (continuous)
            {
                continuous.Paused = false;
            }
            bubblesGO.SetActive(true);
        } else
        {
            // Not open
            countText.text = starsEarned.ToString() + "/" + starsRequired.ToString();
            slider.value = (float)starsEarned / (float)starsRequired;

            if (continuous)
            {
                continuous.Paused = true;
            }
            bubblesGO.SetActive(false);
        }
    }

    public void ButtonClicked()
    {
        r.starRewardsMG.RewardsButtonClicked();
    }
}
