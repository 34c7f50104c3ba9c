/*
 * Models a nest made of four quadrant objects, each a Nest on its own cell. The top-left quadrant
 * acts as the master, and its babyClowns list supplies the babies. Awake sets the goal tile's
 * counters to 999, and Start reads the quadrant from the object name. A collection attempt on any
 * quadrant finds the master from its position and asks it to release the baby nearest that
 * quadrant's corner. That spawns a pooled baby fish and collects it at once. When the master's
 * list empties, it destroys the three neighbouring quadrants and then itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Nest : MonoBehaviour
{
	GlobalRefs r;
    GoalTile goalT;
    /// <summary>
    /// Only the master's list is used for releases. Babies are removed from it and destroyed as
    /// they launch.
    /// </summary>
    public List<GameObject> babyClowns;

    [Header("Set")]
    public NestQuads MyQuad;
    public enum NestQuads
    {
        TopLeft,
        TopRight,
        BotLeft,
        BotRight
    }

    void Awake()
    {
        goalT = GetComponent<GoalTile>();
        goalT.counters = 999;
        r = Util.GlobalRefs();

    }

    void Start()
    {
        // An inspector value for MyQuad is overwritten when the name contains a quadrant word. A
        // name containing none of them keeps the inspector value.
        if (gameObject.name.Contains("TopLeft"))
        {
            MyQuad = NestQuads.TopLeft;
        }
        else if (gameObject.name.Contains("TopRight"))
        {
            MyQuad = NestQuads.TopRight;
        }
        else if (gameObject.name.Contains("BotLeft"))
        {
            MyQuad = NestQuads.BotLeft;
        }
        else if (gameObject.name.Contains("BotRight"))
        {
            MyQuad = NestQuads.BotRight;
        }
    }

    /// <summary>
    /// The counters argument is not used. Each attempt releases at most one baby, and nothing
    /// happens when no master is found.
    /// </summary>
    public void CollectionAttempted(int counters = 0)
    {
        if (MasterNest())
        {
            MasterNest().ReleaseABaby(MyQuad);
        }
    }

    public void ReleaseABaby(NestQuads fromQuadrant)
    {
        TryHideAndLaunchBaby(fromQuadrant);
        // The count is checked after the launch, so the release that empties the list also removes
        // the nest.
        if (babyClowns.Count == 0)
        {
            DestroyAllMyNests();
        }
    }

    #region === Private Methods

    void TryHideAndLaunchBaby(NestQuads fromQuad)
    {
        if (babyClowns.Count == 0)
        {
            return;
        }
        var quadmostBaby = QuadmostBaby(fromQuad);
        Vector3 babyPos = quadmostBaby.transform.position;
        LaunchBabySwimmer(babyPos);
        babyClowns.Remove(quadmostBaby);
        Destroy(quadmostBaby);
    }

    /// <summary>
    /// Baby local positions are compared with the quadrant's corner of a unit square. Example for
    /// TopRight, with target (1, 1): babies at (0.4, 0.5) and (-0.5, 0.5) lie about 0.78 and 1.58
    /// away, so the first is chosen. Because the comparison is strict, a tie keeps the earlier baby
    /// in the list.
    /// </summary>
    GameObject QuadmostBaby(NestQuads quad)
    {
        Vector2 dir = Vector2.zero;
        switch (quad)
        {
            case NestQuads.TopLeft:
                dir = new Vector2(-1, 1);
                break;
            case NestQuads.TopRight:
                dir = new Vector2(1, 1);
                break;
            case NestQuads.BotLeft:
                dir = new Vector2(-1, -1);
                break;
            case NestQuads.BotRight:
                dir = new Vector2(1, -1);
                break;
        }
        GameObject babe = babyClowns[0];
        foreach (GameObject baby in babyClowns)
        {
            if (Distance(baby, dir) < Distance(babe, dir))
            {
                babe = baby;
            }
        }
        return babe;
    }

    float Distance(GameObject baby, Vector2 dir)
    {
        return Vector2.Distance(baby.transform.localPosition, dir);
    }

    /// <summary>
    /// Top-left is its own master. Top-right looks one cell west, bottom-left one cell north, and
    /// bottom-right at offset (-1, 1). The method returns null if no Nest is found there.
    /// </summary>
    Nest MasterNest()
    {
        Vector3 nestPos = transform.position;
        switch (MyQuad)
        {
            case NestQuads.TopLeft:
                return this;

            case NestQuads.TopRight:
                Nest nestW = TileUtil.NestAt(LayoutUtil.PosW(nestPos, 1f));
                if (nestW != null)
                {
                    return nestW;
                }
                break;
            case NestQuads.BotLeft:
                Nest nestN = TileUtil.NestAt(LayoutUtil.PosN(nestPos, 1f));
                if (nestN != null)
                {
                    return nestN;
                }
                break;
            case NestQuads.BotRight:
                Nest nestNW = TileUtil.NestAt(LayoutUtil.PosFrom(nestPos, -1f, 1f));
                if (nestNW != null)
                {
                    return nestNW;
                }
                break;
        }
        return null;
    }

    /// <summary>
    /// The fish is spawned under the nest's grandparent transform, in the nest's colour when it has
    /// a Colorable. It is given a goal type from its object name and collected straight away.
    /// </summary>
    void LaunchBabySwimmer(Vector3 babyPos)
    {
        GameObject swim = null;
        if (goalT.colorable)
        {
            swim = r.objectsPool.CreateAndSet(r.prefabs.BabyFishOfColor(goalT.colorable.color), babyPos, transform.parent.parent);
        }
        else
        {
            swim = r.objectsPool.CreateAndSet(r.prefabs.babyFish, babyPos, transform.parent.parent);
        }
        GoalTile goal = swim.GetComponent<GoalTile>();
        goal.SetGoalTypeFromGOName();
        goal.CollectNow();
    }

    /// <summary>
    /// Removes the first solid tile east, south and at offset (1, -1), which are the other three
    /// quadrants as seen from the master, and then this object.
    /// </summary>
    void DestroyAllMyNests()
    {
        GameObject east = TileUtil.FirstSolidTileAt(LayoutUtil.PosE(transform.position, 1f));
        if (east)
        {
            Destroy(east);
        }

        GameObject south = TileUtil.FirstSolidTileAt(LayoutUtil.PosS(transform.position, 1f));
        if (south)
        {
            Destroy(south);
        }

        GameObject se = TileUtil.FirstSolidTileAt(LayoutUtil.PosFrom(transform.position, 1f, -1f));
        if (se)
        {
            Destroy(se);
        }

       
        Destroy(gameObject);
    }
    #endregion
}
