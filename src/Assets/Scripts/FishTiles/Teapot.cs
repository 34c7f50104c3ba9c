/*
 * When collected, asks the tile creator to swap a random placeholder tile in at this tile's
 * transform.
 */
using UnityEngine;

public class Teapot : MonoBehaviour {
    private GlobalRefs r;

    private void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void Collected()
    {
        SpawnRandomTileType();
    }

    void SpawnRandomTileType()
    {
        r.tileCreator.SwapInRandomPlaceholderTile(transform);
    }
}
