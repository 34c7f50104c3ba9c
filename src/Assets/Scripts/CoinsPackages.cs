/*
 * Defines the purchasable coin packages as static instances, each with a numeric amount, a price,
 * a string identifier and further values, and groups them into an everyday list, a non-sale basic
 * list and a complete list. All of these are created the first time the class is touched, because
 * static field initializers run at that point in source order.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CoinsPackages
{
    /// <summary>
    /// These initializers call Util.GlobalRefs() during type initialization, so the global
    /// references and at least six entries in coinsStacks must exist before any member of this
    /// class is first used.
    /// </summary>
    public static CoinsPackageType StarterPack = new CoinsPackageType(50, 1.99f, "starterpack", 0, "Starter Package", 1, Util.GlobalRefs().sprites.coinsStacks[0]);
    public static CoinsPackageType AquaticPack = new CoinsPackageType(125, 6.99f, "aquaticpack", 0, "Aquatic Package", 1, Util.GlobalRefs().sprites.coinsStacks[1]);
    public static CoinsPackageType BriniferousPack = new CoinsPackageType(250, 12.99f, "briniferouspack", 0, "Briniferous Package", 3, Util.GlobalRefs().sprites.coinsStacks[2]);
    public static CoinsPackageType KrilliantPack = new CoinsPackageType(500, 24.99f, "krilliantpack", 6, "Krilliant Package", 5, Util.GlobalRefs().sprites.coinsStacks[3]);
    public static CoinsPackageType TidalPack = new CoinsPackageType(1000, 49.99f, "tidalpack", 12, "Tidal Package", 12, Util.GlobalRefs().sprites.coinsStacks[4]);
    public static CoinsPackageType OceanicPack = new CoinsPackageType(2000, 99.99f, "oceanicpack", 24, "Oceanic Package", 25, Util.GlobalRefs().sprites.coinsStacks[5]);

    /// <summary>
    /// Static initializers run top to bottom, so each list must stay below the packages it names;
    /// if it were moved above them, it would hold nulls. StarterPack is left out here.
    /// </summary>
    public static List<CoinsPackageType> EverydayFishPackages = new List<CoinsPackageType>
    {
        AquaticPack,
        BriniferousPack,
        KrilliantPack,
        TidalPack,
        OceanicPack
    };

    /// <summary>
    /// These packages carry an empty name and no sprite, unlike the six above.
    /// </summary>
    public static CoinsPackageType Coins40 = new CoinsPackageType(40, 1.99f, "40coins", 0, string.Empty, 0, null);
    public static CoinsPackageType Coins125 = new CoinsPackageType(125, 4.99f, "125coins", 0, string.Empty, 0, null);
    public static CoinsPackageType Coins250 = new CoinsPackageType(250, 9.99f, "250coins", 0, string.Empty, 0, null);
    public static CoinsPackageType Coins500 = new CoinsPackageType(500, 19.99f, "500coins", 0, string.Empty, 0, null);
    public static CoinsPackageType Coins1000 = new CoinsPackageType(1000, 39.99f, "1000coins", 0, string.Empty, 0, null);
    public static CoinsPackageType Coins2000 = new CoinsPackageType(2000, 79.99f, "2000coins", 0, string.Empty, 0, null);
    public static CoinsPackageType HolidayCoinsSale = new CoinsPackageType(500, 9.99f, "holidaycoinssale", 6, string.Empty, 0, null);

    public static List<CoinsPackageType> NonSaleBasicPackages = new List<CoinsPackageType>
    {
        Coins40,
        Coins125,
        Coins250,
        Coins500,
        Coins1000,
        Coins2000
    };

    public static List<CoinsPackageType> AllPackages = new List<CoinsPackageType>
    {
        StarterPack,
        AquaticPack,
        BriniferousPack,
        KrilliantPack,
        TidalPack,
        OceanicPack,
        Coins40,
        Coins125,
        Coins250,
        Coins500,
        Coins1000,
        Coins2000,
        HolidayCoinsSale
    };
}
