/*
 * Each frame while the levels view shows, splits active fish tiles into neighbour groups and turns
 * a backing glow on for tiles in groups of two or more and off for lone tiles; when a level ends,
 * every active fish tile's glow is turned off.
 */
using System.Collections.Generic;
using UnityEngine;

public class FishTileComboIndication : MonoBehaviour {

    private GlobalRefs r;
    private List<FishTile> allActiveFishTiles = new List<FishTile>();
    private List<FishTile> comboFishTiles = new List<FishTile>();

    void Awake () {
        r = Util.GlobalRefs();
        WinLose.OnLevelOver += HideAllIndicators;
    }

    void Update () {
        if (!r.sceneMG.LevelsViewIsShowing()) return;
        TileUtil.UpdateActiveFishTiles(allActiveFishTiles);
        // Each pass takes the first remaining tile, fills comboFishTiles with its nearby group,
        // sets the glow for that whole group, then removes the group so its members are not
        // examined again.
        while (allActiveFishTiles.Count > 0) {
            allActiveFishTiles[0].UpdateNearbyFishTilesExternal(comboFishTiles);
            if (comboFishTiles.Count > 1) {
                foreach (FishTile fishTile in comboFishTiles) {
                    fishTile.BackingGlowFXOn();
                    allActiveFishTiles.Remove(fishTile);
                }
            }
            else {
                foreach (FishTile fishTile in comboFishTiles) {
                    fishTile.BackingGlowFXOff();
                    allActiveFishTiles.Remove(fishTile);
                }
            }
        }
    }

    private void HideAllIndicators(bool levelCompleted = false) {
        TileUtil.UpdateActiveFishTiles(allActiveFishTiles);
        foreach (FishTile fishTile in allActiveFishTiles) {
            fishTile.BackingGlowFXOff();
        }
    }
}
