/*
 * Plays the level-complete cutscene with a random mermaid skin and swimming fish sprite, then
 * shows the object, restarts its animation and schedules swim and vocal sounds. References are
 * looked up lazily on the first PlayAnimation call, so AnimationComplete relies on that call
 * coming first. AnimationComplete reports the win sequence finished and hides the object, while
 * TrySkipAnim hides it and drops pending sounds without reporting.
 */
using UnityEngine;

public class LevelCompleteAnim : MonoBehaviour
{
    //------------------------------
    #region Refs
    //------------------------------

    GlobalRefs r;
    MermaidSkin mermaidSkin;
    SpriteRenderer fishSR;
    Animator animator;

    #endregion

    //------------------------------
    #region SetRefs
    //------------------------------

    void SetRefs()
    {
        // The cached GlobalRefs marks every lookup as done, so repeated plays skip the Find and
        // GetComponent calls.
        if (r) return;

        r = Util.GlobalRefs();
        mermaidSkin = transform.Find("MermaidPuppet").GetComponent<MermaidSkin>();
        fishSR = transform.Find("SwimmingFish").GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }

    #endregion

    //------------------------------
    #region Public Methods
    //------------------------------

    public void PlayAnimation()
    {
        SetRefs();

        SetRandomMermaidSkin();
        SetRandomSwimmingFishSprite();

        gameObject.SetActive(true);
        // Layer -1 with normalized time 0 restarts the state from its first frame, even if an
        // earlier run stopped partway.
        animator.Play("levelCompleteAnim", -1, 0f);

        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.MermaidSwim, 1, 0, 1, false);
        // The vocals are staggered after the swim sound, with the mermaid at 0.4 s and the fish at
        // 1.1 s.
        Invoke("PlayARandomMermaidVocal", 0.4f);
        Invoke("PlayARandomFishVocal", 1.1f);
    }

    public void TrySkipAnim()
    {
        gameObject.SetActive(false);
        // Cancels every Invoke on this behaviour, so vocals still scheduled by PlayAnimation are
        // not heard after a skip.
        CancelInvoke();
    }

    public void AnimationComplete()
    {
        r.winLose.WinSequenceCompleted();
        gameObject.SetActive(false);
    }

    #endregion

    //------------------------------
    #region Private Methods
    //------------------------------

    void SetRandomMermaidSkin()
    {
        // The integer Range excludes its upper bound, so the index is 0 to 3.
        GoalType goalType = r.goalTypes.MermaidGoalTypeOfIndex(Random.Range(0, 4));
        mermaidSkin.SetSkin(goalType);
    }

    void SetRandomSwimmingFishSprite()
    {
        // This yields 0 to 4, one value per case, so the default branch is never reached.
        switch (Random.Range(0, 5))
        {
            case 0:
                fishSR.sprite = r.sprites.SwordfishSwimming2x;
                break;
            case 1:
                fishSR.sprite = r.sprites.PufferSwimming;
                break;
            case 2:
                fishSR.sprite = r.sprites.OctopusSwimming;
                break;
            case 3:
                fishSR.sprite = r.sprites.RainbowFishSwimming;
                break;
            case 4:
                fishSR.sprite = r.sprites.NarwhalSwimming;
                break;
            default:
                break;
        }
    }

    void PlayARandomMermaidVocal()
    {
        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.NextMermaidCollected(), 0.9f, -0.1f, 1, false);
    }

    void PlayARandomFishVocal()
    {
        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.NextFishWin(), 0.9f, 0.1f, 1, false);
    }
    #endregion
}
