/*
 * Drives the level HUD's mascot animator and score object. Each Play method fires an animator
 * trigger only when layer 0 is not already in the matching state, so repeated calls don't queue
 * the same animation twice. The pleased animation is subscribed to WinLose.OnLevelOver for the
 * component's lifetime, and enabling the component returns the mascot to idle.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelHUD : MonoBehaviour {
    private GlobalRefs r;
    public TrayAnimation trayAnimation;
    public GameObject scoreGO;

    void Awake() {
        SetRefs();
        WinLose.OnLevelOver += PlayMascotPleasedAnim;
    }
    void OnDestroy() {
        WinLose.OnLevelOver -= PlayMascotPleasedAnim;
    }
    void OnEnable() {
        PlayMascotIdleAnim();
    }
    public void SetRefs() {
        if (!r) { r = Util.GlobalRefs(); }
        if (!trayAnimation) { trayAnimation = GetComponent<TrayAnimation>(); }
    }
    public void ShowScore() {
        scoreGO.SetActive(true);
    }
    public void HideScore() {
        scoreGO.SetActive(false);
    }
    public void PlayMascotIdleAnim() {
        if (!r.mascotAnim.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
            r.mascotAnim.SetTrigger("idle");
        }
    }
    public void PlayMascotWorriedAnim() {
        if (!r.mascotAnim.GetCurrentAnimatorStateInfo(0).IsName("Worried")) {
            r.mascotAnim.SetTrigger("worried");
        }
    }
    /// <summary>
    /// Returns early for an uncompleted level, so a loss leaves the mascot in its current state.
    /// </summary>
    public void PlayMascotPleasedAnim(bool levelCompleted = true) {
        if (!levelCompleted) { return; }
        if (!r.mascotAnim.GetCurrentAnimatorStateInfo(0).IsName("Pleased")) {
            r.mascotAnim.SetTrigger("pleased");
        }
    }


}
