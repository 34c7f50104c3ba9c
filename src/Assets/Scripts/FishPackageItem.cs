/*
 * Fills a shop package panel with its title, coin count, localized cost, a fish count on every
 * fish label, a promo sprite, and an optional unlimited-energy badge.
 */
using UnityEngine;
using TMPro; 
using UnityEngine.UI; 

public class FishPackageItem : MonoBehaviour {

	public TextMeshProUGUI titleText;
	public TextMeshProUGUI coinsText;
	public TextMeshProUGUI costText;
	public TextMeshProUGUI unlimitedHoursText;// + 5h
	public TextMeshProUGUI[] fishTexts;
	public Image promoImage;
	public Image mainPanelImage;
	public GameObject unlimitedEnergyGO;
	public Button wholePackageButton;
	public Button costButton;
	
	public void Setup (string packageName, int coinsCount, string localCost, int fishCount, Sprite promoSprite, int unlimitedHoursCount = 0, Sprite mainPanelSprite = null) {
		titleText.text = 				packageName;
		coinsText.text = 				coinsCount.ToString();
		costText.text = 				localCost;
		foreach (TextMeshProUGUI fishText in fishTexts) {
			// Each fish label shows the same count, for example 3 becomes "x3".
			fishText.text = 			"x" + fishCount.ToString();
		}
		promoImage.sprite = 			promoSprite;
		// The badge shows only for a positive hour count, but its text is still written, as "+0h"
		// when the count is 0.
		unlimitedEnergyGO.SetActive (unlimitedHoursCount > 0);
		unlimitedHoursText.text = 		"+" + unlimitedHoursCount.ToString () + "h";
		// A null sprite leaves the panel's current image in place.
		if (mainPanelSprite != null) {
			mainPanelImage.sprite = mainPanelSprite;
		}
	}
}
