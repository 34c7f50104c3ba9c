using UnityEngine;

public static class LayoutUtil
{
    // world size of one tile: columns and rows of a level are one unit apart
    public const float UnitScale = 1f;

    // one tile away in each direction, in world units
    public static readonly Vector2[] CardinalsScaled =
    {
        Vector2.up * UnitScale,
        Vector2.right * UnitScale,
        Vector2.down * UnitScale,
        Vector2.left * UnitScale
    };

    // the board is centered on x 0: -1 at its left edge, 1 at its right edge
    public static float PanForWorldPosition(Vector3 pos)
    {
        return Mathf.Clamp(pos.x / (4.5f * UnitScale), -1f, 1f);
    }

    // closer to the camera, so it draws on top
    public static Vector3 LiftedPos(Vector3 pos, float lift)
    {
        return new Vector3(pos.x, pos.y, pos.z - lift);
    }

    public static Vector3 PosN(Vector3 pos, float tiles = 1f)
    {
        return PosFrom(pos, 0f, tiles);
    }

    public static Vector3 PosS(Vector3 pos, float tiles = 1f)
    {
        return PosFrom(pos, 0f, -tiles);
    }

    public static Vector3 PosE(Vector3 pos, float tiles = 1f)
    {
        return PosFrom(pos, tiles, 0f);
    }

    public static Vector3 PosW(Vector3 pos, float tiles = 1f)
    {
        return PosFrom(pos, -tiles, 0f);
    }

    public static Vector3 PosFrom(Vector3 pos, float tilesX, float tilesY)
    {
        return new Vector3(pos.x + tilesX * UnitScale, pos.y + tilesY * UnitScale, pos.z);
    }

    // children of a column are ordered top to bottom: the index below every child above localY
    public static int SiblingIndexOfLocalY(Transform column, float localY)
    {
        int index = 0;
        foreach (Transform child in column)
        {
            if (child.localPosition.y > localY + 0.01f) index++;
        }
        return index;
    }

    // rows counted like columns: 0 at the bottom row (local y -4), 8 at the top (local y 4)
    public static int RowIndexOfLocalYPos(float yLocal)
    {
        return Mathf.RoundToInt(yLocal) + 4;
    }

    public static Transform LowestTransInTrans(Transform parent)
    {
        Transform lowest = null;
        foreach (Transform child in parent)
        {
            if (!lowest || child.position.y < lowest.position.y) lowest = child;
        }
        return lowest;
    }

    // rotation about z that points the local x axis from 'from' to 'to'
    public static Quaternion LookAt(Vector3 from, Vector3 to)
    {
        Vector2 diff = to - from;
        return Quaternion.Euler(0f, 0f, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg);
    }
}
