/*
 * Bundles a named color's main, transparent and glow shades; Unity serializes the three public
 * color fields but not the name property.
 */
using UnityEngine;

[System.Serializable]
public class ColorType
{
    public ColorType(string colorName, Color main, Color trans, Color glow)
    {
        ColorName = colorName;
        mainColor = main;
        transColor = trans;
        glowColor = glow;
    }

    public Color mainColor;
    public Color transColor;
    public Color glowColor;
    public string ColorName { get; set; }
}
