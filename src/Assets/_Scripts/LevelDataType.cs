using System.Collections.Generic;
using UnityEngine;

public class LevelDataType
{
    public string levelName = "NewLevel";

    // Level Goals Data
    public GoalItemType[] goals;
    public GoalItemType[] randomDrops; // 20 when added
    public KeyValuePair<GoalType,int>[] dropIfLessThanColumns; // 23 when added
    /// <summary>
    /// Jagged array, so each inner array may have its own length.
    /// </summary>
    public GoalItemType[][] columnOverrides; // 37 when added

    // Level Columns data
    public ColorType[] unColors;

    public ColorType[] unColorsPreStart; // 21 when added

    public ColorType[] unColorsPrismatic; // 22 when added
    public int moves;

    // Modifiers
    public int countdownLoadCount = 10;
    /// <summary>
    /// Both countdown counts are 10 unless a level sets them.
    /// </summary>
    public int countdownDropCount = 10;
    public bool MermaidsAreGrouped;
}
