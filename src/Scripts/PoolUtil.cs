using UnityEngine;

public static class PoolUtil
{
    // pooled objects are found again by their prefab's name
    public static GameObject InstantiateNew(GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        return go;
    }
}
