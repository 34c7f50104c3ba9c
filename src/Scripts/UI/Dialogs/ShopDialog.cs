/*
 * Builds the coin shop list once and then shows it. Fish packages come first, with the starter
 * pack while it is unpurchased (or always in the editor), followed by basic coin packages. Each
 * package is priced from store metadata when the store has any. Both buttons of every package
 * start a purchase and then close the dialog, which fades out the dark screen and destroys the
 * dialog object. References are loaded by SetupAndShowDialog, so it must run before the other
 * public methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ShopDialog : MonoBehaviour {
    [Header("Set Refs")]
    public GameObject fishPackagePrefab;
    public GameObject basicCoinsPackagePrefab;
    public Transform contentT;
    private GlobalRefs r;
    private List<CoinsPackageType> coinsPackages = new List<CoinsPackageType>();
    
    private void TrySetRefs() {
        if (!r) {
            r = Util.GlobalRefs();
        }
    }

    public void SetupAndShowDialog() {
        TrySetRefs();
        // More than one child under the content means the list was already built, and rebuilding
        // would duplicate every package entry.
        if (contentT.childCount > 1) {
	        return;
        }

        SetupDialog();
        gameObject.SetActive(true);
    }

    private void SetupDialog() {
        if (!r.currencyManager.StarterPackPurchased() || Application.isEditor) {
            coinsPackages.Add(CoinsPackages.StarterPack);
        }
        coinsPackages.AddRange(CoinsPackages.EverydayFishPackages);
        
        foreach (var coinPackage in coinsPackages) {
        		var fishPackageObj = GameObject.Instantiate(fishPackagePrefab, contentT, false);
		        var fishPackT = fishPackageObj.transform;
		        fishPackT.localScale = Vector3.one;
		        
		        var packageItem = fishPackageObj.GetComponent<FishPackageItem>();

		        packageItem.Setup(
		            coinPackage.PackageName,
		            coinPackage.CoinsAmount,
                    localCostForPack(coinPackage),
		            coinPackage.FishCount,
		            coinPackage.PromoSprite,
			        coinPackage.UnlimitedEnergy,
			        null
		            );

		        if (coinPackage == CoinsPackages.StarterPack) {
			        packageItem.mainPanelImage.sprite = r.sprites.PanelWhite;
		        }
		        
		        SetButtonDelegates(packageItem.wholePackageButton, coinPackage);	        
		        SetButtonDelegates(packageItem.costButton, coinPackage);
        }

        coinsPackages.Clear();
        coinsPackages = CoinsPackages.NonSaleBasicPackages;
        
        foreach (var packageType in coinsPackages) {
	        var pckGObj = GameObject.Instantiate(basicCoinsPackagePrefab, contentT, false);
	        var pckAT = pckGObj.transform;
	        pckAT.localScale = Vector3.one;

	        var basicPackageItem = pckGObj.GetComponent<BasicCoinsPackageItem>();

	        basicPackageItem.Setup(
		        packageType.CoinsAmount,
                localCostForPack(packageType)
		        );

	        SetButtonDelegates(basicPackageItem.wholePackageButton, packageType);	        
	        SetButtonDelegates(basicPackageItem.costButton, packageType);
        }
        
        r.uiDarkScreen.FadeIn(gameObject);
    }

    private string localCostForPack(CoinsPackageType pack) {
        // When the store has no metadata for the key, the price falls back to the dollar cost
        // formatted as currency in the current culture, e.g. 4.99 shows as "$4.99" under an en-US
        // culture.
        string local = pack.DollarsCost.ToString("C");
        
        ProductMetadata meta = r.iAPMG.MetadataFor(pack.InAppPurchaseKey);
        if (meta != null) {
            local = meta.localizedPriceString;
        }
        
        return local;
    }
    
    private void SetButtonDelegates(Button button, CoinsPackageType pack) {
        // Each listener captures its own new package instance, so the delegate does not depend on
        // the loop variable or the reused list.
        CoinsPackageType tempPack = new CoinsPackageType(pack);

        // Clearing first keeps a button from starting more than one purchase if its delegates are
        // assigned again.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(delegate { TryBuyCoins(tempPack); });
    }

	public void TryBuyCoins(CoinsPackageType packageType) {
        r.iAPMG.AttemptPurchase(packageType);

        CloseDialog();
    }

    public void CloseDialog() {
        r.uiDarkScreen.FadeOut(gameObject);
        Destroy(gameObject);
    }

}
