using UnityEngine;

// The fish tiles and what they launch: the PrefabRefs fields of fish tiles, projectiles, tentacles,
// the activated puffer, the narwhal and the swimming fish.
public static class FishTiles
{
    public static GameObject Prefab(string field)
    {
        return null;
    }
}
