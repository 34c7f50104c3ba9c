/*
 * Assigns each registered split test a variation once per device, stores the chosen index in
 * PlayerPrefs under the test's name, and attaches the current variation values to analytics
 * events. On Awake every test in SplitTests.ActiveTests is either loaded from its saved key or
 * rolled fresh, so tests added to that list later keep index 0 unless LoadOrSetAllTests is called
 * again. Start records the first-launch time, and each start, focus gain or resume checks whether
 * the app is on day 1, 7 or 30 since then. Each event is logged once, because its save key blocks
 * repeats. Unity Analytics gets one event carrying every test's value, while Flurry gets one event
 * per test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class SplitTestType
{
    public string TestName { get; set; }
    public bool OnlyShowToNewUsers {get; set; }
    
    public SplitTestVariationType[] Variations { get; set; }

    public int VariationIndex { get; set; }

    public SplitTestType(string testName, SplitTestVariationType[] variations, bool onlyShowToNewUsers)
    {
        this.TestName = testName;
        this.Variations = variations;
        this.OnlyShowToNewUsers = onlyShowToNewUsers;
    }

    /// <summary>
    /// A stored index past the end, such as 3 when only two variations exist, is reset to 0 in
    /// memory only and not in PlayerPrefs; an empty Variations array still throws.
    /// </summary>
    public int CurrentValue () {

        if(VariationIndex >= Variations.Length) {
            VariationIndex = 0;
        }
        return Variations[VariationIndex].Value;
    }

}

public class SplitTestVariationType 
{
    /// <summary>
    /// Chances are added up in array order and compared against a roll in [0,1], so if they total
    /// less than 1 the rest of the range falls back to variation 0.
    /// </summary>
    public float Chance { get; set; }
    public int Value { get; set; }

    public SplitTestVariationType(float chance, int value)
    {
        this.Chance = chance;
        this.Value = value;
    }

}

public class SplitTesting : MonoBehaviour
{
    private GlobalRefs r;

    /// <summary>
    /// Serves both as the save key for the first-launch time and as the analytics event name.
    /// </summary>
    private string appLaunched = "appLaunched";

    void Awake () 
    {
        r = Util.GlobalRefs();
        LoadOrSetAllTests();
    }

    void Start()
    {
        TrySaveAndLogNewEvent(appLaunched);
        DoRetentionChecks();
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if(hasFocus) {
        DoRetentionChecks();
        }
    }

    void OnApplicationPause(bool paused)
    {

        if(!paused) {
        DoRetentionChecks();
        }
    }
    
    void DoRetentionChecks()
    {
        // Until Start has saved the first launch there is no baseline to measure retention from.
        if(!r.saveLoad.KeyExists(appLaunched)) return;

        DateTime firstLaunchDate = r.saveLoad.LoadDateTime(appLaunched);
        TimeSpan timeSpan = DateTime.Now - firstLaunchDate;
        // TimeSpan.Days counts whole days only, so 47 hours after first launch gives 1, and a user
        // who skips an exact day 1, 7 or 30 never logs that milestone.
        int daysSinceInstall = timeSpan.Days; 
         
        if (daysSinceInstall == 1)
        {
            TrySaveAndLogNewEvent("dayOneRetained");
        }
        else if(daysSinceInstall == 7)
        {
            TrySaveAndLogNewEvent("daySevenRetained");
        }
        else if(daysSinceInstall == 30)
        {
            TrySaveAndLogNewEvent("dayThirtyRetained");
        }
         
    }

    void TrySaveAndLogNewEvent(string key)
    {
        // The key is saved even when logging is skipped for a debug build or an empty test list,
        // so that event is never retried later.
        if(!r.saveLoad.KeyExists(key)) {
            r.saveLoad.SaveDateTime(key, DateTime.Now);
            TryLogEventWithTestingParams(key);
        }
    }

    public void LoadOrSetAllTests () 
    {
        foreach (SplitTestType test in SplitTests.ActiveTests)
        {
            LoadOrSetTest(test);
        }
    }

    void LoadOrSetTest (SplitTestType test) 
    {
        if (PlayerPrefs.HasKey(test.TestName))
        {
            LoadTestVariation(test);
        }
        else 
        {
            SetAndSaveNewVariation(test);
        }
    }

    bool SessionIsNewUser()
    {
        return r.score.HighestScoredLevel() <= 1;
    }

    void SetAndSaveNewVariation (SplitTestType test) 
    {
        // Existing players get variation 0 for new-users-only tests, and that 0 is saved, so they
        // keep it on later launches.
        if (!SessionIsNewUser () && test.OnlyShowToNewUsers) 
        {
            SaveTestVariation(test, 0);
            return;
        }

        // Reseeds Unity's global generator from a value drawn from it before rolling, which also
        // shifts the sequence for any other code using UnityEngine.Random.
        UnityEngine.Random.InitState(UnityEngine.Random.Range(int.MinValue, int.MaxValue));
        float roll = UnityEngine.Random.value;

        float previousChance = 0f;

        // Chances 0.5, 0.3, 0.2 with roll 0.65: the running total 0.5 is not above 0.65, but 0.8
        // is, so index 1 is saved.
        for (int i = 0; i < test.Variations.Length; i++)
        {
            previousChance = previousChance + test.Variations[i].Chance;
            if(previousChance > roll) 
            {
                SaveTestVariation(test, i);
                return;
            }
        }
        SaveTestVariation(test, 0);
    }

    void SaveTestVariation (SplitTestType test, int index) 
    {
        test.VariationIndex = index;
        PlayerPrefs.SetInt(test.TestName, index);
        PlayerPrefs.Save();

        if (Debug.isDebugBuild) {
            Debug.Log ("Saved " + test.TestName + " variation value: " + test.CurrentValue ());
        }
    }

    void LoadTestVariation (SplitTestType test) 
    {
        // The loaded index is not range-checked here; CurrentValue resets it if it is out of
        // range.
        test.VariationIndex = PlayerPrefs.GetInt(test.TestName);

        if (Debug.isDebugBuild) {
            Debug.Log ("Loaded " + test.TestName + " variation value: " + test.CurrentValue ());
        }
    }

    public void TryLogEventWithTestingParams (string eventName) 
    {
        if (SplitTests.ActiveTests.Count == 0) return;
        if (Debug.isDebugBuild) return;

        LogUnityAnalyticsEventWithParams(eventName);
        LogFlurryEventWithParams (eventName);
    }

    static void LogUnityAnalyticsEventWithParams (string eventName)
    {
        IDictionary<string, object> uaParams = new Dictionary<string, object>();

        foreach (SplitTestType test in SplitTests.ActiveTests)
        {
            // Dictionary.Add throws if two active tests share a TestName.
            uaParams.Add(test.TestName, test.CurrentValue ());
        }

        Analytics.CustomEvent(eventName, uaParams);
    }

	static void LogFlurryEventWithParams(string eventName)
	{
        foreach (SplitTestType test in SplitTests.ActiveTests)
        {
            // Each Flurry event name is the event name, a space, then the test name.
            var flurryEvent = eventName + " " + test.TestName;
            var flurryParams = new Dictionary<string, string>{ {"test index", test.CurrentValue().ToString()} };
            
            KHD.FlurryAnalytics.Instance.LogEventWithParameters(flurryEvent, flurryParams);
        }
	}
}

public static class SplitTests
{
    /// <summary>
    /// Static and shared by every SplitTesting instance.
    /// </summary>
    public static List<SplitTestType> ActiveTests = new List<SplitTestType>();
}
