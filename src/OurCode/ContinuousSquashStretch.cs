/*
 * Gives a button a continuous wobble by scaling x and y along two sine waves. It snaps back to
 * unit scale while paused, while the button is not interactable, or while an attached booster
 * toggle is locked.
 */
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class ContinuousSquashStretch : MonoBehaviour {

  [Header("Leave at zero for normal buttons")]
  public float boostMagnitude;

  public bool Paused {
    get;
    set;
  }

  private Button button;
  private BoosterToggle toggle;

  private float magnitude = 0.012f;
  private float speed = 5f;
  private float yOffset = 0.15f;

  void Awake() {
    button = GetComponent<Button>();
    toggle = GetComponent<BoosterToggle>();

    // boostMagnitude is added only once in Awake, so changing it later has no effect.
    magnitude += boostMagnitude;
  }

  void Update() {
    if (Paused || (button && !button.IsInteractable()) || toggle && toggle.Locked) {
      CheckForRestingAtOne();
    }
    else {
      UpdateSquashStretch();
    }
  }

  private void UpdateSquashStretch() {
    float sinX = Mathf.Sin(Time.timeSinceLevelLoad * speed) * magnitude;
    // The y wave runs 0.15 s behind x, which is 0.75 radians at speed 5, and is applied with the
    // opposite sign, so width and height trade off. At the default magnitude of 0.012, each axis
    // swings between 0.988 and 1.012.
    float sinY = Mathf.Sin((Time.timeSinceLevelLoad + yOffset) * speed) * magnitude;
    transform.localScale = new Vector3(1 + sinX, 1 - sinY, 1);
  }

  private void CheckForRestingAtOne() {
    if (transform.localScale != Vector3.one) {
      transform.localScale = Vector3.one;
    }
  }
}
