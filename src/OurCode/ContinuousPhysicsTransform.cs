using UnityEngine;

///<summary>
/// Moves a transform constantly in a given direction on the physics step. Designed for constant motion like wind.
///</summary>
public class ContinuousPhysicsTransform : MonoBehaviour {

  public Vector3 TranslationVector;

  private void FixedUpdate() {
    if (TranslationVector != Vector3.zero) {
      transform.position += TranslationVector;
    }
	}
}
