/*
 * Places booster fish on random matchable tiles at level start. Boosts chosen through
 * CreateBoostsOnLevelLoad are created 0.15 s after each LevelLoader.OnLoaded event, and
 * TryToSpawnPiperFish fills a queue that spawns one fish every 0.25 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreLevelBoosterManager : MonoBehaviour
{
    GlobalRefs r;
    List<BoostType> createBoostsOnLevelLoad;
    Queue<BoostType> fishToSpawn;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    void Start()
    {
        LevelLoader.OnLoaded += NewLevelLoaded;
    }

    void NewLevelLoaded()
    {
        Invoke("TryCreateSelectedBoosts", 0.15f);
    }

    void TryCreateSelectedBoosts()
    {
        // With no list set nothing is created. The list is kept after use, so every later load
        // creates the same boosts until the list is replaced.
        if (createBoostsOnLevelLoad == null)
        {
            return;
		}

        foreach (BoostType type in createBoostsOnLevelLoad)
        {
            CreatePreLevelBoost(type);
        }
    }

    public void CreateBoostsOnLevelLoad(List<BoostType> newList)
    {
        createBoostsOnLevelLoad = newList;
    }

    public void CreatePreLevelBoost(BoostType type)
    {
        r.fishTileMG.ConvertToFishTile(type, TileUtil.AnyRandomMatchableTile(), null, false);
        r.boostMG.UsedOneBoost(type);
    }

    public void TryToSpawnPiperFish()
    {
        if (!r.fishPiperMG.Enabled)
        {
            return;
        }

        if (r.fishPiperMG.fishPiperPipeLevel <= 0)
        {
            return;
        }

        fishToSpawn = new Queue<BoostType>();
        // Queues two fish per pipe level in alternating order: level 2 queues swordfish, puffer,
        // swordfish, puffer. A new call replaces any queue still pending.
        for (int level = 0; level < r.fishPiperMG.fishPiperPipeLevel; level++)
        {
            fishToSpawn.Enqueue(r.boosts.PreLevelSwordfish);
            fishToSpawn.Enqueue(r.boosts.PreLevelPuffer);
        }

        TrySpawnFromQueue();
    }

    void TrySpawnFromQueue()
    {
        if (fishToSpawn.Count <= 0)
        {
            return;
        }

        r.fishTileMG.ConvertToFishTile(fishToSpawn.Dequeue(), TileUtil.AnyRandomMatchableTile(), null, false);
        Invoke("TrySpawnFromQueue", 0.25f);
    }
}
