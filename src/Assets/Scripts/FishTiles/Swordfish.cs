/*
 * Fires a swordfish fish tile. ActivateType picks a shape from nearby puffers and swords, scores
 * the unique matchables that raycasts along that shape hit, plays a sound, spawns pooled
 * projectiles and then calls FishTile.DoneActivating. A nearby puffer also counts as a nearby
 * sword, so a puffer gives a triple-width cross, a sword alone gives a single cross, and neither
 * gives one line along isVertical. Lock columns are registered with tileLocking through the first
 * projectile of each pair.
 */
using System.Collections.Generic;
using UnityEngine;

public class Swordfish : MonoBehaviour
{
    private GlobalRefs r;

    [Header("Set in inspector")]
    public LayerMask defaultLayer;
    public FishTile fishTile;

    public bool isVertical;

    private void Awake()
    {
        r = Util.GlobalRefs();
        fishTile = GetComponent<FishTile>();
    }

    public void SetOrientation(bool vertical)
    {
        isVertical = vertical;
        // Only an object with exactly this name gets its sprite swapped; others keep theirs.
        if (this.gameObject.name == "FishTileSwordfish")
        {
            SetMat();
        }
    }

    public void ActivateType()
    {
        fishTile.Activated = true;
        fishTile.Animating = true;

        bool nearbyPuffer = fishTile.NearbyPuffers.Count > 0;
        // Puffers are counted here too, so any nearby puffer leads into the cross branch.
        bool nearbySwords = fishTile.NearbySwords.Count > 0 || fishTile.NearbyPuffers.Count > 0;

        float pan = LayoutUtil.PanForWorldPosition(transform.position);
        float volume = nearbyPuffer ? 1f : 0.85f;
        // Puffer-boosted shots play at full volume and a fixed lower pitch, while plain ones get a
        // random pitch.
        float pitch = nearbyPuffer ? 0.75f : Util.RandomPitch();
        r.audioPlayer.TryPlayUnitySystemSound(r.audioRefs.SwordfishActivate, volume, pan, pitch);

        if (nearbySwords)
        {
            if (nearbyPuffer)
            {
                fishTile.AddScoreForMatchables(MatchableTilesInATripleCross().Count);
                //Triple Cross
            }
            else
            {
                //Cross
                fishTile.AddScoreForMatchables(MatchableTilesInACross().Count);
            }
            LaunchSingleProjectiles(isVertical, nearbyPuffer);
            LaunchSingleProjectiles(!isVertical, nearbyPuffer);
        }
        else
        {
            if (nearbyPuffer)
            {
                fishTile.AddScoreForMatchables(MatchableTilesInATripleLine(isVertical).Count);
            }
            else
            {
                fishTile.AddScoreForMatchables(MatchableTilesInALine(isVertical).Count);
            }
            LaunchSingleProjectiles(isVertical, nearbyPuffer);
        }
        fishTile.DoneActivating();
    }

    private void SetMat()
    {
        SpriteRenderer sr = transform.Find("sprite").GetComponent<SpriteRenderer>();
        if (isVertical)
        {
            sr.sprite = r.sprites.SwordfishUpwards;
        }
        else
        {
            sr.sprite = r.sprites.SwordfishSideways;
        }
    }

    private void LaunchSingleProjectiles(bool vertical, bool areTripleSize)
    {
        GameObject prefab1;
        GameObject prefab2;
        // Triple shots are scaled 3× on every axis.
        float scale = areTripleSize ? 3 : 1;
        if (vertical)
        {
            prefab1 = r.prefabs.swordfishUp;
            prefab2 = r.prefabs.swordfishDown;
        }
        else
        {
            prefab1 = r.prefabs.swordfishRight;
            prefab2 = r.prefabs.swordfishLeft;
        }

        // Both projectiles start at this tile's position and are parented to its grandparent.
        GameObject go1 = r.objectsPool.CreateAndSet(prefab1, transform.position, transform.parent.parent);
        GameObject go2 = r.objectsPool.CreateAndSet(prefab2, transform.position, transform.parent.parent);

        go1.name = "SwordFishOne";
        go2.name = "SwordFishTwo";

        go1.transform.localScale = Vector3.one * scale;
        go2.transform.localScale = Vector3.one * scale;

        Projectile p1 = go1.GetComponent<Projectile>();

        // Only the first projectile has lock columns set and registered.
        p1.lockColumns = LockColumns(vertical, areTripleSize);

        r.tileLocking.AddProjectileTryLockColumns(p1, p1.lockColumns);
    }

    /// <summary>
    /// Columns run from 0 to 8. A vertical shot locks its own column, plus each neighbour that is
    /// inside that range when the shot is triple. For example, column 0 triple gives [0, 1] and
    /// column 4 gives [4, 3, 5]. A horizontal shot locks all nine columns.
    /// </summary>
    private List<int> LockColumns(bool vertical, bool areTripleSize)
    {
        List<int> cols = new List<int>();
        if (vertical)
        {
            int indexOfMyColumn = LevelLoader.ColumnIndexOfWorldXPos(transform.position.x);
            cols.Add(indexOfMyColumn);
            if (areTripleSize)
            {
                if(indexOfMyColumn - 1 >= 0)
                {
                    cols.Add(indexOfMyColumn - 1);
                }
                if(indexOfMyColumn + 1 <= 8)
                {
                    cols.Add(indexOfMyColumn + 1);
                }
            }
        }
        else if(!vertical){
            cols = new List<int>(){0, 1, 2, 3, 4, 5, 6, 7, 8 };
        }
        return cols;
    }

    private List<GameObject> MatchableTilesInALine(bool column)
    {
        return UniqueMatchablesInHits(HitsInALine(transform.position, column));
    }

    private List<GameObject> MatchableTilesInATripleLine(bool column)
    {
        return UniqueMatchablesInHits(HitsInATripleLine(column));
    }

    private List<GameObject> MatchableTilesInACross()
    {
        List<RaycastHit2D> hits = new List<RaycastHit2D>();
        hits = HitsInALine(transform.position, true);
        hits.AddRange(HitsInALine(transform.position, false));
        return UniqueMatchablesInHits(hits);
    }

    private List<GameObject> MatchableTilesInATripleCross()
    {
        List<RaycastHit2D> hits = new List<RaycastHit2D>();
        hits = HitsInATripleLine(true);
        hits.AddRange(HitsInATripleLine(false));
        return UniqueMatchablesInHits(hits);
    }

    /// <summary>
    /// Walks the hits, keeps each Matchable's GameObject once, then appends this swordfish. So
    /// three distinct matchables other than this one give four entries.
    /// </summary>
    private List<GameObject> UniqueMatchablesInHits(List<RaycastHit2D> hits)
    {
        List<GameObject> uniqueMatches = new List<GameObject>();

        foreach (RaycastHit2D h in hits)
        {
            Matchable m = h.collider.gameObject.GetComponent<Matchable>();
            if (m)
            {
                if (!uniqueMatches.Contains(m.gameObject))
                {
                    uniqueMatches.Add(m.gameObject);
                }
            }
        }
        uniqueMatches.Add(this.gameObject);
        return uniqueMatches;
    }

    private List<RaycastHit2D> HitsInATripleLine(bool column)
    {
        List<RaycastHit2D> hits = HitsInALine(transform.position, column);

        // Column mode offsets one unit west and east, and row mode one unit north and south,
        // giving three parallel rays.
        Vector3 miniOffset = column ? LayoutUtil.PosW(transform.position, 1f) : LayoutUtil.PosN(transform.position, 1);
        hits.AddRange(HitsInALine(miniOffset, column));

        miniOffset = column ? LayoutUtil.PosE(transform.position, 1f) : LayoutUtil.PosS(transform.position, 1f);
        hits.AddRange(HitsInALine(miniOffset, column));

        return hits;
    }

    private List<RaycastHit2D> HitsInALine(Vector2 worldPos, bool column)
    {
        // Example with UnitScale 1: dist is 5, distFull is 10 and the ray length is 20. A column
        // ray starts 10 below worldPos and ends 10 above it. A row ray always starts at world x =
        // -5, whatever worldPos.x is, and ends at x = 15.
        float dist = 5 * LayoutUtil.UnitScale;
        float distFull = dist * 2;
        Vector2 start = new Vector2(-dist, worldPos.y);
        if (column)
        {
            start = new Vector2(worldPos.x, worldPos.y - distFull);
        }

        Vector2 dir = Vector2.right;
        if (column)
        {
            dir = Vector2.up;
        }
        RaycastHit2D[] arrayHits = Physics2D.RaycastAll(start, dir, distFull * 2, defaultLayer);
        List<RaycastHit2D> hits = new List<RaycastHit2D>(arrayHits);
        return hits;
    }
}
