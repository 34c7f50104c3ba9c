/*
 * Defines named colors as shared ColorType instances, plus helpers that pick from them. A static
 * constructor builds each color from a name and three Unity Colors, then fills SixColors with six
 * of them. The helpers either filter SixColors or hand the choice to matchableMG, which is reached
 * through the global references.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Colors
{
    public static ColorType Red;
    public static ColorType Orange;
    public static ColorType Yellow;
    public static ColorType Green;
    public static ColorType Blue;
    public static ColorType Purple;
    public static ColorType White;
    public static ColorType Black;
    public static ColorType Grey;
    public static ColorType Brown;

    /// <summary>
    /// This runs once, before the first use of any member of Colors, so every field and SixColors
    /// are set before anything reads them. In each entry the second Color has alpha 0 and the other
    /// two have alpha 1.
    /// </summary>
    static Colors()
    {
        Red    = new ColorType("Red"   , new Color(1f, 0.21f, 0.14f, 1), new Color(1f, 0f, 0f, 0), new Color(1f, 0.15f, 0.15f, 1));
        Orange = new ColorType("Orange", new Color(1f, 0.6f, 0.03f, 1), new Color(1f, 0.5f, 0f, 0), new Color(1f, 0.575f, 0.15f, 1));
        Yellow = new ColorType("Yellow", new Color(1f, 0.88f, 0.1f, 1), new Color(1f, 1f, 0f, 0), new Color(1f, 1f, 0.15f, 1));
        Green  = new ColorType("Green" , new Color(0.7f, 1f, 0f, 1), new Color(0.55f, 0.75f, 0.08f, 0), new Color(0.6325f, 0.86249995f, 0.09199999f, 1));
        Blue   = new ColorType("Blue"  , new Color(0.06f, 0.68f, 1f, 1), new Color(0.06f, 0.68f, 1f, 0), new Color(0.115f, 0.759f, 1f, 1));
        Purple = new ColorType("Purple", new Color(0.89f, 0.25f, 1f, 1), new Color(0.76f, 0.3f, 1f, 0), new Color(0.87399995f, 0.345f, 1f, 1));

        White = new ColorType("White", new Color(1,1,1,1), new Color(1,1,1,0), new Color(1,1,1,1));
        Black = new ColorType("Black", new Color(.1f, .1f, .1f, 1), new Color(.1f, .1f, .1f, 0), new Color(.1f, .1f, .1f, 1));
        Grey  = new ColorType("Grey" , new Color(.5f, .5f, .5f, 1), new Color(.5f, .5f, .5f, 0), new Color(.5f, .5f, .5f, 1));
        Brown = new ColorType("Brown", new Color(0.7f, 0.6f, 0.4f, 1), new Color(0.6f, 0.5f, 0.3f, 0), new Color(0.9f, 0.8f, 0.6f, 1));

        // Orange comes last here, not second, so iterating SixColors and the output of
        // ColorsRemaining follow this order.
        SixColors = new List<ColorType>(new ColorType[]{Red,Yellow,Green,Blue,Purple,Orange});
    }

    public static List<ColorType> SixColors;

    /// <summary>
    /// The int overload of Random.Range excludes its max, so index runs from 0 to Count-1. An empty
    /// list gives index 0, and the lookup then throws.
    /// </summary>
    public static ColorType RandomColor(List<ColorType> colors)
    {
        int index = UnityEngine.Random.Range(0,colors.Count);
        return colors[index];
    }

    /// <summary>
    /// Returns a new list of the SixColors members that are not in missingColors, kept in SixColors
    /// order; null excludes nothing. For example, missing {Red, Blue} gives Yellow, Green, Purple,
    /// Orange. White, Black, Grey and Brown are never returned.
    /// </summary>
    public static List<ColorType> ColorsRemaining(List<ColorType> missingColors)
    {
        List<ColorType> toReturn = new List<ColorType>();
        foreach (ColorType type in SixColors)
        {
            if (missingColors == null)
            {
                toReturn.Add(type);
            }
            else    
            {
                if (!missingColors.Contains(type))
                {
                    toReturn.Add(type);
                }
            }
        }

        return toReturn;
    }

    /// <summary>
    /// This does not draw from SixColors; the pick is left to matchableMG for the current level.
    /// </summary>
    public static ColorType RandomAvailableColor()
    {
        return Util.GlobalRefs().matchableMG.RandomMatchableColorForCurrentLevel();
    }
}
