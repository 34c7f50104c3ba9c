/*
 * Switches a UI RectTransform between a portrait layout and a landscape layout that are set in the
 * Inspector. Start applies the layout matching the current aspect, then subscribes to orientation
 * changes so it is applied again on each change; OnDestroy unsubscribes.
 */
using UnityEngine;

public class AspectRectFlipper : MonoBehaviour {


  private RectTransform rT;


  [Header("This Overwrites Rect Transform values")]

  public Vector2 sizeVert;
  public Vector2 anchorMinVert;
  public Vector2 anchorMaxVert;
  public Vector2 pivotVert;

  [Header("Horizontal")]
  public Vector2 sizeHoriz;
  public Vector2 anchorMinHoriz;
  public Vector2 anchorMaxHoriz;
  public Vector2 pivotHoriz;

  void Awake() {
    rT = GetComponent<RectTransform>();
  }

  void Start() {

    
    CheckForFlipNeeded();

    OrientationChangeCallback.OnOrientationChanged += CheckForFlipNeeded;
    
  }

  void OnDestroy() {
    OrientationChangeCallback.OnOrientationChanged -= CheckForFlipNeeded;
  }


  private void CheckForFlipNeeded() {
    // A zero landscape size is taken to mean no landscape layout was configured, so the transform
    // keeps its existing values.
    if (sizeHoriz == Vector2.zero) {
      return;
    }

    // Aspect is width over height, so 1080x1920 gives 0.5625 and uses the vertical values; a
    // square screen (1.0) also counts as vertical.
    if (Camera.main.aspect <= 1) {
      rT.sizeDelta = sizeVert;
      rT.anchorMin = anchorMinVert;
      rT.anchorMax = anchorMaxVert;
      rT.pivot = pivotVert;
    }
    else {
      rT.sizeDelta = sizeHoriz;
      rT.anchorMin = anchorMinHoriz;
      rT.anchorMax = anchorMaxHoriz;
      rT.pivot = pivotHoriz;
    }

  }

}
