/*
 * Returns its game object to the shared object pool poolInSeconds after each enable, using a
 * delayed Invoke.
 */
using UnityEngine;

public class AutoPoolable : MonoBehaviour {

  GlobalRefs r;

  [Header("Reminder: Default State: Inactive.")]
  [Header("Set in inspector")]
  public float poolInSeconds = 3f;


  void Awake() {
    r = Util.GlobalRefs();
  }

  void OnEnable() {
    Invoke("PoolNow", poolInSeconds);
  }

  void PoolNow() {
    r.objectsPool.PoolObject(gameObject);
  }

}
