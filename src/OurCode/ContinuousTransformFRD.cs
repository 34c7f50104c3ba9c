/*
 * Each frame adds the translation and Euler rotation vectors, scaled so one full vector is applied
 * per frame at 50 frames per second.
 */
using UnityEngine;

///<summary>
/// Moves and rotates a transform constantly in a given direction. Designed for constant motion like wind.
///</summary>
public class ContinuousTransformFRD : MonoBehaviour {

  public Vector3 TranslationVector;
  public Vector3 RotationVector;

  private Vector3 newEulers;

  private void Update() {
    if (TranslationVector != Vector3.zero) {
      if (Application.isEditor) {
        // 1/(1/smoothDeltaTime) is just smoothDeltaTime, so this is 50 times the frame time. At 60
        // fps each frame moves about 0.83 of TranslationVector, the same as the build path with a
        // target rate of 60.
        transform.position += TranslationVector * 50f / (1f / Time.smoothDeltaTime);
      }
      else {
        transform.position += TranslationVector * (50f / Application.targetFrameRate);
      }
    }

    if (RotationVector != Vector3.zero) {
      if (Application.isEditor) {
        newEulers = transform.localRotation.eulerAngles + RotationVector * Time.smoothDeltaTime * 50f;
      }
      else {
        newEulers = transform.localRotation.eulerAngles + RotationVector * 50f / Application.targetFrameRate;
      }

      transform.localRotation = Quaternion.Euler(newEulers);
    }
  }
}
