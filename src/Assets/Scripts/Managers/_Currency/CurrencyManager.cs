/*
 * Keeps the hard currency balance, saves it through saveLoad on every change and pushes values to
 * every PlayerCurrencyDisplay in the scene. On Start it loads the saved balance, or grants 50 when
 * none is saved. EarnCurrency can spawn animated coins that fly to the currency icon.
 * CountDisplaysUpToCurrentHCCount then steps the shown value from lastHardCurrencyCount up to the
 * real balance. Spending checks the balance, saves and logs a Firebase Analytics event.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrencyManager : MonoBehaviour {
	private string currencyKey = "xY03k000";
	private string starterPackPurchasedKey = "starterPackWasPurchased";

	public int HardCurrencyCount { get; private set; }

	[Header("Set!")]
	public Transform currencyDisplayIconT;
	public Transform globalCanvasCenterT;

	private GlobalRefs r;
	/// <summary>
	/// The value displays currently show during a count-up. It trails HardCurrencyCount until the
	/// count-up reaches it.
	/// </summary>
	private int lastHardCurrencyCount;

	void Awake(){
		r = Util.GlobalRefs();

		if (currencyDisplayIconT == null){
			// Falls back to the scene's CurrencyIcon when no icon is assigned.
			currencyDisplayIconT = FindObjectOfType<CurrencyIcon>().transform;
		}
	}

	void Start(){
		TryLoadCurrency();
	}

	public void CountDisplaysUpToCurrentHCCount(){
		// Cancels any pending step so only one count-up chain runs.
		CancelInvoke("CountDisplaysUpToCurrentHCCount");
		
		// The step is 7.5% of the remaining gap, truncated, plus one, so it is always at least 1.
		// A gap of 200 gives 15 + 1 = 16, and a gap of 10 gives 0 + 1 = 1.
		int speed = (int)((HardCurrencyCount - lastHardCurrencyCount)*0.075f)+1;

		lastHardCurrencyCount += speed;
		if (lastHardCurrencyCount > HardCurrencyCount){
			lastHardCurrencyCount = HardCurrencyCount;
		}

		UpdateAllDisplays(lastHardCurrencyCount);

		if (lastHardCurrencyCount != HardCurrencyCount){
			// Repeats every 0.07 seconds until the shown value equals the balance.
			Invoke("CountDisplaysUpToCurrentHCCount", 0.07f);
		}
	}

	public void EarnCurrency(int amount, bool showAnim = false){
		// The count-up starts from the balance before this earning.
		lastHardCurrencyCount = HardCurrencyCount;
		HardCurrencyCount += amount;
		SaveCurrency();

		if (showAnim){
			int coinCount = amount;
			// Up to 24 gives one coin per unit. Above that it is the fourth root, rounded, times
			// 6: 100 gives 3 × 6 = 18 coins, and 250 gives 4 × 6 = 24.
			if (amount > 24){
				coinCount = (Mathf.RoundToInt(Mathf.Pow(amount, 0.25f)))*6;
			}

			for (int i = 0; i < coinCount; i++){
				// Coins are spawned 0.1 seconds apart.
				Invoke("InstantiateNewAnimatedCoin", i*0.1f);
			}

		}else{
			UpdateAllDisplays(HardCurrencyCount);
		}
	}

	void InstantiateNewAnimatedCoin(){
		Transform holder = new GameObject("TempHolder").transform;
		holder.SetParent(r.globalCanvasT);
		// Start point within 1.5 units of the canvas center on each axis.
		holder.position = new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-1.5f, 1.5f), 0f)+globalCanvasCenterT.position;

		SelfDestruct sd = holder.gameObject.AddComponent<SelfDestruct>();
		sd.inTime = 5;

		// Three waypoints make two legs, scales follow the waypoints and speeds, eases and sounds
		// follow the legs. The path runs from the holder, held in place while it scales up, to the
		// currency icon.
		List<Transform> transforms = new List<Transform>(){holder, holder, currencyDisplayIconT};
		List<Vector3> scales = new List<Vector3>(){Vector3.one*0.1f, Vector3.one, Vector3.one*0.8f};
		List<float> speeds = new List<float>(){4, 1.7f};
		List<Util.Ease> eases = new List<Util.Ease>{Util.Ease.EaseOut, Util.Ease.EaseInOut};
		List<AudioClip> sounds = new List<AudioClip>{null, r.audioRefs.PanelSlide};

		GameObject coinGO = Instantiate(r.prefabs.animatedImageCoin, transforms[0].position, Quaternion.identity, r.globalCanvasT);
		coinGO.SetActive(false);
		AnimatedImage coinAnimImg = coinGO.GetComponent<AnimatedImage>();
		coinAnimImg.Setup(transforms, scales, speeds, eases, sounds, currencyDisplayIconT.gameObject, "CoinArrived");
	}

	public bool CanAffordToSpend(int amount){
		return HardCurrencyCount >= amount;
	}

	public bool TrySpendCurrency(int amount){
		if (!CanAffordToSpend(amount)){
			Debug.Log("Can't afford it.");
			return false;
		}
		// Zero or negative amounts return false and leave the balance unchanged.
		if (amount <= 0){return false;}

		HardCurrencyCount -= amount;
		UpdateAllDisplays(HardCurrencyCount);
		SaveCurrency();

		Firebase.Analytics.FirebaseAnalytics.LogEvent("CurrencySpent");
		return true;
	}

	void UpdateAllDisplays(int count){
		PlayerCurrencyDisplay[] allPCDs = FindObjectsOfType<PlayerCurrencyDisplay>();
		foreach (PlayerCurrencyDisplay pcd in allPCDs){
			pcd.UpdateDisplay(count);
		}
	}

	void TryLoadCurrency(){
		// A non-zero balance counts as already loaded. Loading goes through EarnCurrency without
		// animation, which also saves and updates displays.
		if (HardCurrencyCount > 0){
			Debug.LogWarning("Already Loaded");
			return;
		}

		if (r.saveLoad.KeyExists(currencyKey))	{
			EarnCurrency(r.saveLoad.LoadInt(currencyKey));

		}else{
			//setup some starting currency
			EarnCurrency(50);
		}
	}

	void SaveCurrency(){
		r.saveLoad.SaveInt(currencyKey, HardCurrencyCount);
	}

	public void StarterPackWasPurchased(){
		PlayerPrefs.SetString(starterPackPurchasedKey, "Yes");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only checks whether the flag exists; the stored value is never read.
	/// </summary>
	public bool StarterPackPurchased(){
		return PlayerPrefs.HasKey(starterPackPurchasedKey);
	}
}
