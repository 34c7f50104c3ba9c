/*
 * Spawns the swimming fish prefab just lifted above an origin object, parents it to the current
 * level object, and passes it a destination and launch vector. The two methods share these spawn
 * steps and differ only in setup: LaunchNewFish gives a fish type, boost and color, while
 * LaunchNewPrefabSwimmer uses the Prefab type with a prefab and sprite.
 */
using UnityEngine;

public class SwimmingFishCreator : MonoBehaviour
{
    GlobalRefs r;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void LaunchNewFish(SwimmingFish.Type tType, BoostType bType, GameObject originGO, GameObject destinationGO, Vector2 launchVector, ColorType colorType)
    {
        Vector3 spawnPos = LayoutUtil.LiftedPos(originGO.transform.position, .15f);
        GameObject fish = Instantiate(r.prefabs.swimmingFish, spawnPos, Quaternion.identity, r.levelLoader.currentLevelGO.transform);
        // Forces scale to one in the level object's space, whatever scale the prefab carries.
        fish.transform.localScale = Vector3.one;
        var sF = fish.GetComponent<SwimmingFish>();
        sF.Setup(tType, destinationGO, bType, launchVector, colorType);
    }

    public void LaunchNewPrefabSwimmer(GameObject originGO, GameObject destinationGO, GameObject prefab, Sprite swimmerSprite, Vector2 launchVector)
    {
        // Only this path checks the destination; a missing one logs the origin's name and spawns
        // nothing.
        if (!destinationGO) 
        {
            Debug.LogWarning("no destination from origin " + originGO.name);
            return;
        }
        Vector3 spawnPos = LayoutUtil.LiftedPos(originGO.transform.position, .15f);
        GameObject fish = Instantiate(r.prefabs.swimmingFish, spawnPos, Quaternion.identity, r.levelLoader.currentLevelGO.transform);
        fish.transform.localScale = Vector3.one;
        var sF = fish.GetComponent<SwimmingFish>();
        sF.SetupPrefabType(SwimmingFish.Type.Prefab, destinationGO, prefab, swimmerSprite, launchVector);
    }
}
