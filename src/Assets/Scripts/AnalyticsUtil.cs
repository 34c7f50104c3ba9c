/*
 * Static helpers that send level start, completion and failure events, and one-off custom events,
 * to FlurryAnalytics, each as a named event with a single string parameter; completing level 20
 * also reaches the split-testing component in the global references.
 */
using System.Collections.Generic;
using KHD;
using UnityEngine;

public class AnalyticsUtil : MonoBehaviour 
{

    /// <summary>
    /// Sends exactly one parameter: param1 becomes the key and param2 its value.
    /// </summary>
    public static void LogFlurryEvent (string eventName, string param1, string param2) 
    {
        FlurryAnalytics.Instance.LogEventWithParameters(eventName, new Dictionary<string,string> ()
        {
            {param1, param2}
        });
    }

    public static void LogLevelStarted(int levelNumber) 
    {       
        FlurryAnalytics.Instance.LogEventWithParameters("LevelWasStarted", new Dictionary<string,string> ()
        {
            {"Level", levelNumber.ToString()}
        });
        
    }

    public static void LogLevelCompleted(int levelNumber)
    {
        GlobalRefs r = Util.GlobalRefs();
        FlurryAnalytics.Instance.LogEventWithParameters("LevelWasCompleted", new Dictionary<string,string> ()
        {
            {"Level", levelNumber.ToString()}
        });

        // Only level 20 also logs a split-testing event; any other level number sends just the
        // Flurry event.
        if(levelNumber == 20)
        {
            r.splitTesting.TryLogEventWithTestingParams ("LevelWasCompleted20");
            
        }
    }

    public static void LogLevelFailed(int levelNumber)
    {
        FlurryAnalytics.Instance.LogEventWithParameters("LevelWasFailed", new Dictionary<string,string> ()
        {
            {"Level", levelNumber.ToString()}
        });
    }
}
