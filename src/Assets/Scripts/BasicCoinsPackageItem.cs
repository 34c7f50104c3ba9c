/*
 * Fills one coin-package row's labels with the given coin count and cost string; its two buttons
 * are left for other code.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BasicCoinsPackageItem : MonoBehaviour
{
	public TextMeshProUGUI coinsText;
	public TextMeshProUGUI costText;
	public Button wholePackageButton;
	public Button costButton;
	
	public void Setup(int coinsCount, string localCost)
	{
		coinsText.text = coinsCount.ToString ();
		costText.text = localCost;
	}
}
