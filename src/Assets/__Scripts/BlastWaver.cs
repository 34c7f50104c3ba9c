/*
 * Plays a blast bump animation on solid tiles forming a square ring around this object, at most
 * once per enable. BlastNeighbors samples grid positions along the four edges of that ring,
 * walking the bottom and left edges in reverse so the list runs around the perimeter in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlastWaver : MonoBehaviour {

  bool playedBlastWave;


  void OnEnable() {
    playedBlastWave = false;
  }

  public void TryPlayBlastWaveEffect(int size) {
    // After the first call, later calls do nothing until OnEnable clears the flag.
    if (playedBlastWave) {
      return;
    }
    playedBlastWave = true;

    foreach (GameObject go in BlastNeighbors(size)) {
      BumpShakeAnimation bumper = go.GetComponent<BumpShakeAnimation>();
      if (bumper) {
        bumper.PlayBlastBumpedAnimation(transform.position);
      }
    }
  }


  List<GameObject> BlastNeighbors(int size) {
    List<GameObject> things = new List<GameObject>();

    float unitScale = LayoutUtil.UnitScale;
    // Integer division happens before scaling. Size 1 gives (3/2)=1 unit from the center to the
    // ring, and size 3 gives 2 units.
    float distToCen = ((size + 2) / 2) * unitScale;
    Vector3 cenPos = transform.position;
    float left = cenPos.x - distToCen;
    float right = cenPos.x + distToCen;
    float top = cenPos.y + distToCen;
    float bottom = cenPos.y - distToCen;

    // top edge
    for (int i = 0; i < size + 1; i++) {
      // Each edge takes size+1 samples. For size 1 the four edges cover the 8 cells around a 3x3
      // block, with each corner sampled once.
      Vector3 scanPos = new Vector3(left + i * unitScale, top, 0);
      things.AddRange(TileUtil.SolidTilesAt(scanPos));
    }
    // right edge
    for (int i = 0; i < size + 1; i++) {
      Vector3 scanPos = new Vector3(right, top - i * unitScale, 0);
      things.AddRange(TileUtil.SolidTilesAt(scanPos));
    }

    // bottom edge, in reverse for sequenting
    for (int i = (size + 1); i > 0; i--) {
      Vector3 scanPos = new Vector3(left + i * unitScale, bottom, 0);
      things.AddRange(TileUtil.SolidTilesAt(scanPos));
    }

    // left edge, in reverse for sequencing
    for (int i = (size + 1); i > 0; i--) {
      Vector3 scanPos = new Vector3(left, top - i * unitScale, 0);
      things.AddRange(TileUtil.SolidTilesAt(scanPos));
    }

    return things;
  }




}
