using UnityEngine;

// The special tiles: obstacle and goal tiles of PrefabRefs and Resources "LevelGoalTiles/…".
public static class SpecialTiles
{
    public static GameObject Prefab(string field)
    {
        return null;
    }

    public static GameObject GoalTilePrefab(string name)
    {
        return null;
    }
}
