/*
 * Plays short procedural animations on an object's child transforms in three independent channels:
 * scale, rotation and the first child's position. It also has an alpha fade on the "sprite" child.
 * Each Play method resets its channel and sets a phase to 1. Update then lerps from list entry
 * phase-1 to entry phase while a t value grows by speed times deltaTime, advancing the phase at 1
 * and stopping the channel once the list runs out. Shrinking or fading ends by destroying the
 * object, and while either runs new animations are refused.
 */
using System.Collections.Generic;
using UnityEngine;

public class BumpShakeAnimation : MonoBehaviour {

  private GlobalRefs r;
  private SpriteRenderer sRend;

  /// <summary>
  /// Progress from 0 to 1 through each channel's current segment; reset to 0 on every phase change
  /// or stop.
  /// </summary>
  private float tScale;
  private float tRot;
  private float tPos;
  private float tAlpha;

  /// <summary>
  /// 0 means idle; phase n means moving from list entry n-1 to entry n.
  /// </summary>
  private int bumpPhase;
  private int miniBumpPhase;
  private int shakePhase;
  private int bouncePhase;
  private int blastBumpPhase;
  private int warpOutPhase;

  private bool shaking;
  private bool shrinking;
  private bool fadingOut;
  private bool spinningOnce;

  private List<Vector3> bouncePos = new List<Vector3>();
  private List<Vector3> blastBumpPos = new List<Vector3>();

  /// <summary>
  /// Speeds are per segment and a segment lasts 1/speed seconds, so 10 gives 0.1 s.
  /// </summary>
  private List<float> blastBumpSpeed = new List<float> { 10, 5, 5 };

  private List<float> shakeOnceRots = new List<float> { 0, -20, 20, 0 };
  private List<float> shakeOnceSpeeds = new List<float> { 12.5f, 10, 7.5f };
  private float shakingAngle;

  private List<Vector3> warpOutScales = new List<Vector3> { Vector3.one * 0.5f, Vector3.one };
  /// <summary>
  /// Bump goes 1 → 0.7 → 1.25 → 1 at speeds 15, 7.5, 7.5, about 0.067 s, 0.133 s and 0.133 s,
  /// roughly 0.33 s in total.
  /// </summary>
  private List<Vector3> bumpScales = new List<Vector3> { Vector3.one, Vector3.one * 0.7f, Vector3.one * 1.25f, Vector3.one };
  private List<Vector3> miniBumpScales = new List<Vector3> { Vector3.one, Vector3.one * 0.85f, Vector3.one * 1.06f, Vector3.one };

  private List<float> bumpSpeeds = new List<float> { 15, 7.5f, 7.5f };
  private List<float> miniBumpSpeeds = new List<float> { 25, 20, 15 };

  void Awake() {
    r = Util.GlobalRefs();
    Transform childT = transform.Find("sprite");
    if (childT) {
      sRend = childT.GetComponent<SpriteRenderer>();
    }
  }

  void Update() {
    if (fadingOut) {
      FadeOutAndDieWhenDone();
    }

    // Only one scale animation drives per frame, in this priority order, while fading runs
    // alongside any of them.
    if (shrinking) {
      ShrinkDownDieWhenDone();
    }
    else if (warpOutPhase > 0) {
      UpdateScale(warpOutScales[warpOutPhase - 1], warpOutScales[warpOutPhase], 6, Util.Ease.None);
    }
    else if (bumpPhase > 0) {
      UpdateScale(bumpScales[bumpPhase - 1], bumpScales[bumpPhase], bumpSpeeds[bumpPhase - 1], Util.Ease.EaseInOut);
    }
    else if (miniBumpPhase > 0) {
      UpdateScale(miniBumpScales[miniBumpPhase - 1], miniBumpScales[miniBumpPhase], miniBumpSpeeds[miniBumpPhase - 1], Util.Ease.EaseInOut);
    }

    if (shaking) {
      ShakeOscillation();
    }
    else if (spinningOnce) {
      // One full turn in the negative direction about z at speed 1.6, about 0.625 s, stopping
      // after that single segment.
      UpdateRotation(0, -360, 1.6f, Util.Ease.EaseInOut);
    }
    else if (shakePhase > 0) {
      UpdateRotation(shakeOnceRots[shakePhase - 1], shakeOnceRots[shakePhase], shakeOnceSpeeds[shakePhase - 1], Util.Ease.EaseInOut);
    }

    // Bounce rises with EaseOut and falls with EaseIn, 0.1 s each.
    if (bouncePhase == 1) {
      UpdatePosition(bouncePos[bouncePhase - 1], bouncePos[bouncePhase], 10, Util.Ease.EaseOut);
    }
    else if (bouncePhase == 2) {
      UpdatePosition(bouncePos[bouncePhase - 1], bouncePos[bouncePhase], 10, Util.Ease.EaseIn);
    }
    else if (blastBumpPhase > 0) {
      UpdatePosition(blastBumpPos[blastBumpPhase - 1], blastBumpPos[blastBumpPhase], blastBumpSpeed[blastBumpPhase - 1], Util.Ease.EaseInOut);
    }
  }

  public void PlayBounceOnceAnimation(float bounceFactor) {
    if (WillDie()) { return; }

    StopAnyPositionalAnim();
    bouncePos.Clear();
    bouncePos.Add(Vector3.zero);
    // Offsets are local to child 0 and start and end at zero, so the child returns to rest.
    bouncePos.Add(Vector3.up * LayoutUtil.UnitScale * bounceFactor);
    bouncePos.Add(Vector3.zero);
    bouncePhase = 1;
    ResetTPos();
  }

  private void UpdatePosition(Vector3 start, Vector3 end, float speed, Util.Ease easeType) {
    SetChildOneLocalPosition(Vector3.Lerp(start, end, Util.EaseForType(tPos, easeType)));
    tPos += speed * Time.deltaTime;
    if (tPos >= 1) {
      if (bouncePhase > 0) {
        bouncePhase++;
      }
      else if (blastBumpPhase > 0) {
        blastBumpPhase++;
      }

      // Stops once the phase passes the last index; e.g. bounce has 3 positions, so reaching phase
      // 3 ends it.
      if ((bouncePhase > 0 && bouncePhase > bouncePos.Count - 1) || (blastBumpPhase > 0 && blastBumpPhase > blastBumpPos.Count - 1)) {
        StopAnyPositionalAnim();
      }
      ResetTPos();
    }
  }

  public void PlayBlastBumpedAnimation(Vector3 blastOrigin) {
    if (WillDie()) { return; }

    StopAnyPositionalAnim();
    Vector3 vector = transform.position - blastOrigin;
    blastBumpPos.Clear();
    blastBumpPos.Add(Vector3.zero);
    // Pushed 0.6 unit away from the blast, then 0.4 unit toward it, then back; if the origin
    // equals the position, normalized gives zero and nothing moves.
    blastBumpPos.Add(vector.normalized * LayoutUtil.UnitScale * 0.6f);
    blastBumpPos.Add(-vector.normalized * LayoutUtil.UnitScale * 0.4f);
    blastBumpPos.Add(Vector3.zero);
    blastBumpPhase = 1;
    ResetTPos();
  }

  private void UpdateRotation(float startAngle, float endAngle, float speed, Util.Ease easeType) {
    float angle = Mathf.Lerp(startAngle, endAngle, Util.EaseForType(tRot, easeType));
    SetChildrenRot(Quaternion.AngleAxis(angle, Vector3.forward));
    tRot += speed * Time.deltaTime;
    if (tRot >= 1) {
      if (shakePhase > 0) {
        shakePhase++;
      }
      // Shake-once runs 0 → -20 → 20 → 0 degrees and ends after phase 4.
      if (shakePhase > shakeOnceRots.Count - 1 || spinningOnce) {
        StopAnyRotationalAnim();
      }
      ResetTRot();
    }
  }

  public void PlayShakeOnceAnimation() {
    if (WillDie()) { return; }

    StopAnyRotationalAnim();
    shakePhase = 1;
    ResetTRot();
  }

  public void StartShaking() {
    if (WillDie()) { return; }

    StopAnyRotationalAnim();
    shaking = true;
  }

  private void ShakeOscillation() {
    // Swings ±6 degrees with a period of about 0.24 s; driven by time since level load, so every
    // shaking object swings in step, and it continues until StopAnyRotationalAnim.
    shakingAngle = Mathf.Sin(Time.timeSinceLevelLoad * 26) * 6;
    SetChildrenRot(Quaternion.Euler(new Vector3(0, 0, shakingAngle)));
  }

  public void PlaySpinOnceAnimation() {
    if (WillDie()) { return; }

    StopAnyRotationalAnim();
    spinningOnce = true;
  }

  private void UpdateScale(Vector3 start, Vector3 end, float speed, Util.Ease easeType) {
    SetChildrenScale(Vector3.Lerp(start, end, Util.EaseForType(tScale, easeType)));
    tScale += speed * Time.deltaTime;
    if (tScale >= 1) {
      if (warpOutPhase > 0) {
        warpOutPhase++;
      }
      if (bumpPhase > 0) {
        bumpPhase++;
      }
      if (miniBumpPhase > 0) {
        miniBumpPhase++;
      }

      if (warpOutPhase > warpOutScales.Count - 1 || bumpPhase > bumpScales.Count - 1 || miniBumpPhase > miniBumpScales.Count - 1) {
        StopAnyScalarAnim();
      }
      ResetTScale();
    }
  }

  /// <summary>
  /// No dying check here; snaps to half size and grows back to full in about 0.17 s with no easing.
  /// </summary>
  public void WarpOut() {
    StopAnyScalarAnim();
    warpOutPhase = 1;
    ResetTScale();
    SetChildrenScale(warpOutScales[0]);
  }

  public void PlayBumpAnimation(GameObject sparklePrefab = null) {
    if (WillDie()) { return; }

    StopAnyScalarAnim();

    Vector3 pos = LayoutUtil.LiftedPos(transform.position, 0.2f);

    if (sparklePrefab != null) {
      // The sparkle is placed slightly lifted and parented to this object's grandparent.
      r.objectsPool.CreateAndSet(sparklePrefab, pos, transform.parent.parent);
    }

    bumpPhase = 1;
    ResetTScale();
  }

  public void PlayMiniBumpAnimation() {
    if (WillDie()) { return; }

    StopAnyScalarAnim();
    miniBumpPhase = 1;
    ResetTScale();
  }

  public void ShrinkAndDie() {
    StopAnyScalarAnim();
    // The stop runs before the dying check, so a repeat call while shrinking resets scale to full
    // and the shrink starts over.
    if (WillDie()) { return; }

    shrinking = true;
    ResetTScale();
  }

  private void ShrinkDownDieWhenDone() {
    // At speed 8 the shrink takes about 0.125 s before the object is destroyed.
    SetChildrenScale(Vector3.Lerp(Vector3.one, Vector3.zero, Util.EaseOut(tScale)));
    tScale += 8 * Time.deltaTime;
    if (tScale >= 1) {
      shrinking = false;
      Destroy(gameObject);
    }
  }

  public void FadeOutAndDie() {
    if (WillDie()) { return; }

    fadingOut = true;
    tAlpha = 0;
  }

  private void FadeOutAndDieWhenDone() {
    SetSpritesAlpha(Mathf.Lerp(1, 0, tAlpha));
    // At 2.5 per second the fade takes about 0.4 s.
    tAlpha += 2.5f * Time.deltaTime;
    if (tAlpha >= 1f) {
      fadingOut = false;
      Destroy(gameObject);
    }
  }

  ////
  //// Stopping Stuff
  ////

  public void StopAnyPositionalAnim() {
    bouncePhase = 0;
    blastBumpPhase = 0;
    SetChildOneLocalPosition(Vector3.zero);
    ResetTPos();
  }

  public void StopAnyScalarAnim() {
    bumpPhase = 0;
    miniBumpPhase = 0;
    warpOutPhase = 0;
    SetChildrenScale(Vector3.one);
    ResetTScale();
  }

  public void StopAnyRotationalAnim() {
    shakePhase = 0;
    shaking = false;
    spinningOnce = false;
    SetChildrenRot(Quaternion.identity);
    ResetTRot();
  }

  ////
  //// Affecting Child State
  ////

  private void SetSpritesAlpha(float alpha) {
    // Only the sprite child found in Awake is faded; without it the fade shows nothing but still
    // destroys the object.
    if (sRend) {
      sRend.color = new Color(sRend.color.r, sRend.color.g, sRend.color.b, alpha);
    }
  }

  private void SetChildrenScale(Vector3 scale) {
    foreach (Transform t in transform) {
      // Every direct child gets the same scale, overwriting its previous one.
      t.localScale = scale * 1;
    }
  }
  private void SetChildOneLocalPosition(Vector3 pos) {
    // don't try to animate position on collection effects, which will have no children
    if (transform.childCount == 0) { return; }

    transform.GetChild(0).localPosition = pos;
  }
  private void SetChildrenRot(Quaternion rotation) {
    foreach (Transform t in transform) {
      t.localRotation = rotation;
    }
  }

  ////
  //// Helpers
  ////

  public bool AnyCurrentScalarAnimation() {
    // Counts shrinking but not fading.
    if (bumpPhase > 0 || miniBumpPhase > 0 || warpOutPhase > 0 || shrinking) {
      return true;
    }
    else {
      return false;
    }
  }

  private bool WillDie() {
    return (shrinking || fadingOut);
  }

  ////
  //// Resets
  ////

  private void ResetTScale() {
    tScale = 0;
  }

  private void ResetTRot() {
    tRot = 0;
  }

  private void ResetTPos() {
    tPos = 0;
  }
}
