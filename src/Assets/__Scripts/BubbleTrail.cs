/*
 * Moves a bubble trail under the pool's transform, keeping its world position, and pools it three
 * seconds later.
 */
using UnityEngine;

public class BubbleTrail : MonoBehaviour {

  GlobalRefs r;

  void Awake() {
    r = Util.GlobalRefs();
  }

  public void StopDetachDestruct() {
    transform.SetParent(r.objectsPool.poolTransform, true);
    Invoke("PoolNow", 3f);
  }

  void PoolNow() {
    r.objectsPool.PoolObject(gameObject);
  }

}
