/*
 * Describes a purchasable package: the coins it grants, its price in dollars and its in-app
 * purchase key. Optional extras (unlimited energy, a package name, a fish count and a promo
 * sprite) default to 0, an empty string or null.
 */
using UnityEngine;

public class CoinsPackageType
{
    /// <summary>
    /// A plain coin bundle passes only the first three arguments.
    /// </summary>
    public CoinsPackageType(int coinsAmount, float dollarsCost, string inAppPurchaseKey,
        int unlimitedEnergy = 0, string packageName = "", int fishCount = 0, Sprite promoSprite = null)
    {
        CoinsAmount = coinsAmount;
        DollarsCost = dollarsCost;
        InAppPurchaseKey = inAppPurchaseKey;
        UnlimitedEnergy = unlimitedEnergy;
        PackageName = packageName;
        FishCount = fishCount;
        PromoSprite = promoSprite;
    }

    // copy constructor
    public CoinsPackageType(CoinsPackageType coinsPackage)
    {
        CoinsAmount = coinsPackage.CoinsAmount;
        DollarsCost = coinsPackage.DollarsCost;
        InAppPurchaseKey = coinsPackage.InAppPurchaseKey;
        UnlimitedEnergy = coinsPackage.UnlimitedEnergy;
        PackageName = coinsPackage.PackageName;
        FishCount = coinsPackage.FishCount;
        // The copy shares the same Sprite object with the source.
        PromoSprite = coinsPackage.PromoSprite;
    }

    public int CoinsAmount { get; set; }
    public float DollarsCost { get; set; }
    public string InAppPurchaseKey { get; set; }
    public int UnlimitedEnergy { get; set; }
    public string PackageName { get; set; }
    public int FishCount { get; set; }
    public Sprite PromoSprite { get; set; }
}
