/*
 * Finds any available fish tile on the board and turns a board tile into a fish tile chosen by
 * boost type. ConvertToFishTile maps the boost to a prefab and swaps in static prefabs while a
 * blast runs. It then converts the tile through TileUtil, finishes forming the fish and colours it
 * if it is an octopus.
 */
using UnityEngine;

public class FishTileManager : MonoBehaviour {

    private GlobalRefs r;

    void Awake () {
        SetRefs();
    }

    /// <summary>
    /// Fetches the global refs lazily, so ConvertToFishTile works even if it is called before Awake
    /// ran.
    /// </summary>
    private void SetRefs() {
        if (!r) r = Util.GlobalRefs();
    }

    /// <summary>
    /// Returns the first object tagged FishTile whose FishTile component reports Available, or null
    /// when none does.
    /// </summary>
    public GameObject AnyAvailableFishTileOnBoard() {
        GameObject[] tilesArray = GameObject.FindGameObjectsWithTag("FishTile");
        foreach (GameObject tile in tilesArray) {
            if (tile.GetComponent<FishTile>().Available()) return tile;
        }
        return null;
    }
    
    /// <summary>
    /// Returns null when tileGO is null or the boost type has no prefab; PreLevelSwordfish picks
    /// upwards or sideways with about even odds through Random.value &gt; 0.5f.
    /// </summary>
    public FishTile ConvertToFishTile(BoostType type, GameObject tileGO, ColorType colorType, bool reportAndKill = false) {
        if (tileGO == null) return null;
        SetRefs();
        GameObject tile = null;

        if (type == r.boosts.PreLevelOctopus) tile = r.prefabs.tileOctopus;
        else if (type == r.boosts.Octopus) tile = r.prefabs.tileOctopus;
        else if (type == r.boosts.PreLevelPuffer) tile = r.prefabs.tilePuffer;
        else if (type == r.boosts.PreLevelSwordfish) tile = (Random.value > 0.5f) ? r.prefabs.tileSwordfishUpwards : r.prefabs.tileSwordfishSideways;
        else if (type == r.boosts.SwordfishSideways) tile = r.prefabs.tileSwordfishSideways;
        else if (type == r.boosts.SwordfishSidewaysPartial) tile = r.prefabs.tileSwordfishSidewaysPartial;
        else if (type == r.boosts.SwordfishUpwards) tile = r.prefabs.tileSwordfishUpwards;
        else if (type == r.boosts.SwordfishUpwardsPartial) tile = r.prefabs.tileSwordfishUpwardsPartial;
        else {
            Debug.LogWarning("type not found");
            return null;
        }

        // During a blast, only the pre-level puffer and swordfish switch to their static prefabs;
        // every other type keeps the prefab chosen above.
        if (r.blastManager.IsBlasting()) {
            if      (type == r.boosts.PreLevelPuffer)    tile = r.prefabs.tilePufferStatic;
            else if (type == r.boosts.PreLevelSwordfish) tile = (Random.value > 0.5f) ? r.prefabs.tileSwordfishStaticUpwards : r.prefabs.tileSwordfishStaticSideways;
        }

        GameObject converted = TileUtil.ConvertTileToTile(tile, tileGO, reportAndKill);
        FishTile fish = converted.GetComponent<FishTile>();
        fish.FinishForming();
        if (fish.octopus) {
            // A null colorType means the octopus gets a random available colour.
            if (colorType == null) colorType = Colors.RandomAvailableColor();
            fish.octopus.SetNewOctopusColor(colorType);
        }
        return fish;
    }


}
