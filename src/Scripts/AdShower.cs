/*
 * Loads and shows AdMob rewarded videos and pays out for whichever context asked: continuing a
 * level, a prize wheel or energy. Low-move and prize-wheel spin-up events trigger loading, which
 * stops for the session after a low-memory warning. The reward callback marks success, the close
 * callback raises a flag, and the next Update runs AdmobCompleted, which grants or logs based on
 * the stored context. Analytics events are sent only outside debug builds.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;


public class AdShower : MonoBehaviour {

	public enum AdContext
	{
		Continue,
		PrizeWheel,
		Energy
	}


	private GlobalRefs r;

	private RewardBasedVideoAd admobRewardedVideo;
	private bool rewardBasedEventHandlersSet = false;
	private AdContext currentContext;

	private string admobAdUnitId;

	private string admobTestAdID = "ca-app-pub-3940256099942544/5224354917";
	private string admobAndroidAdID = "ca-app-pub-0000000000000000/0000000000";
	private string admobIosAdID = "ca-app-pub-0000000000000000/0000000001";

	private bool admobVidClosedFlagHack = false;
	private bool admobSucceeded = false;
	private bool receivedLowMemoryWarning = false;

	private PrizeWheelDialog currentPrizeWheelDialog;

	void Awake()
	{
		r = Util.GlobalRefs ();
		// The test unit is the default for the editor and other platforms, and debug builds are
		// forced back to it below even on devices.
		admobAdUnitId = admobTestAdID;
		if (Application.platform == RuntimePlatform.Android) 
		{
			admobAdUnitId = admobAndroidAdID;
		} 
		else if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			admobAdUnitId = admobIosAdID;
		} 


		if (Debug.isDebugBuild) 
		{
			admobAdUnitId = admobTestAdID;
		}

		admobRewardedVideo = RewardBasedVideoAd.Instance;

		admobRewardedVideo.OnAdFailedToLoad += HandleAdmobRewardedVideoFailedToLoad;
		admobRewardedVideo.OnAdRewarded += HandleAdmobVideoResult;
		admobRewardedVideo.OnAdClosed += this.HandleAdmobRewardedVideoClosed;
	}

	void Start()
	{
		MovesManager.OnMovesLow += TryLoadAds;
		PrizeWheelDialog.OnSpinningUp += TryLoadAds;

		Application.lowMemory += DidReceiveALowMemoryWarning;

		//For Testing in Editor
		if (Application.isEditor) 
		{
			TryLoadAds ();
		}
	}

	public void TryLoadAds()
	{
		// Once DidReceiveALowMemoryWarning sets this, nothing in this class clears it, so no
		// further loads are requested this session.
		if (receivedLowMemoryWarning) 
		{
			return;
		} 
		if (admobRewardedVideo == null) 
		{
			return;
		}
		if (admobRewardedVideo.IsLoaded())
		{
			return;
		}

		RequestAdmobRewardedVideo ();
	}

	public void DidReceiveALowMemoryWarning()
	{

		receivedLowMemoryWarning = true;

		Resources.UnloadUnusedAssets ();
	}

	public void SetCurrentPrizeWheelDialog(PrizeWheelDialog newPWD)
	{
		currentPrizeWheelDialog = newPWD;
	}

	void Update()
	{
		// The close callback only sets the flag; payout waits for this frame update, so it runs
		// from Unity's loop rather than inside the SDK callback.
		if (admobVidClosedFlagHack) 
		{
			admobVidClosedFlagHack = false;
			AdmobCompleted ();
		}
	}


	public void TryShowRewardedAd(AdContext context)
	{
		// The context is stored even when no ad is loaded, in which case nothing is shown and no
		// reward path runs.
		currentContext = context;

		if (admobRewardedVideo.IsLoaded()) 
		{
			TryShowAdmobVideo ();
		}
	}


	// ADMOB

	private void TryShowAdmobVideo()
	{
		if (admobRewardedVideo.IsLoaded ()) 
		{
			// Cleared before each showing so that a reward from an earlier video cannot count for
			// this one.
			admobSucceeded = false;
			admobRewardedVideo.Show();
		}
	}
	void HandleAdmobVideoResult(object sender, Reward args)
	{
		admobSucceeded = true;
	}


	private void AdmobCompleted()
	{
		if (admobSucceeded) 
		{
			// Continue needs an active ContinueDialog; if none is found the method returns before
			// logging anything.
			if (currentContext == AdContext.Continue)
			{
				ContinueDialog cd = ActiveContinueDialog ();
				if (cd == null) 
				{
					return;
				}

				cd.Continue(true);
				TryLogFlurryEvent ("AdmobAdRewardShown", "TypeContinue", r.levelLoader.CurrentLevelNumber.ToString());
			} 
			else if (currentContext == AdContext.PrizeWheel) 
			{
				if (currentPrizeWheelDialog) 
				{
					currentPrizeWheelDialog.AdFinished (true);
				}
				TryLogFlurryEvent ("AdmobAdRewardShown", "TypePrizeWheel", "LevelNA");
			}
			else if (currentContext == AdContext.Energy) 
			{
				// Energy sends no analytics event on either success or failure.
				r.livesMG.VideoWatchedSuccess ();
			}
		} 
		else 
		{
			if (currentContext == AdContext.Continue)
			{
				TryLogFlurryEvent ("AdmobAdRewardFailed", "TypeContinue", r.levelLoader.CurrentLevelNumber.ToString());
			} 
			else if (currentContext == AdContext.PrizeWheel) 
			{
				TryLogFlurryEvent ("AdmobAdRewardFailed", "TypePrizeWheel", "LevelNA");
			}
		}
	}
	void HandleAdmobRewardedVideoClosed(object sender, EventArgs args)
	{
		admobVidClosedFlagHack = true;
	}
	void HandleAdmobRewardedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{

	}
	private void RequestAdmobRewardedVideo()
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		admobRewardedVideo.LoadAd(request, admobAdUnitId);
	}



	// Util

	private ContinueDialog ActiveContinueDialog()
	{
		// Keeps the last active dialog in the array from FindObjectsOfType, or null when none is
		// active.
		ContinueDialog acd = null;
		ContinueDialog[] cds = FindObjectsOfType<ContinueDialog> ();
		foreach (ContinueDialog cd in cds) 
		{
			if (cd.gameObject.activeInHierarchy) 
			{
				acd = cd;
			}
		}
		return acd;
	}

	public bool ARewardedAdIsReady()
	{
		if (admobRewardedVideo != null) 
		{
			if (admobRewardedVideo.IsLoaded()) 
			{
				return true;
			}
		}

		return false;
	}

	private void TryLogFlurryEvent(string eventName, string param1, string param2)
	{
		if (!Debug.isDebugBuild) 
		{
			AnalyticsUtil.LogFlurryEvent (eventName, param1, param2);
		}
	}
}
