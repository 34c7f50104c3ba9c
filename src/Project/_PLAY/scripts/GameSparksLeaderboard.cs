/*
 * Wraps GameSparks server calls for a tournament leaderboard: fetching server time, fetching a
 * group ID and time key, posting a score, and reading the top entries of a partitioned
 * leaderboard. Each public call returns silently when the player is not authenticated. Time and
 * group results are pushed into r.starfishTourneyMG, while leaderboard rows go to a
 * caller-supplied callback. Errors are logged only in debug builds.
 */
using System.Collections.Generic;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;

public class GameSparksLeaderboard : MonoBehaviour {

    private GlobalRefs r;

    void Awake() {
        r = Util.GlobalRefs();
        // The listener is static, so it is removed again in OnDestroy to keep the event from
        // holding on to a destroyed component.
        NewHighScoreMessage.Listener += HighScoreMessageHandler;
    }

    void OnDestroy() {
        NewHighScoreMessage.Listener -= HighScoreMessageHandler;
    }

    void HighScoreMessageHandler (NewHighScoreMessage _message) {
    }

    public void GetServerTime() {
        if (!GS.Authenticated) return;


        // The server script's reply carries TimeStamp and Secs, which are handed on together to
        // the tourney manager in that order.
        new LogEventRequest().SetEventKey("GetServerTime")
            .Send((response) => {
            if (!response.HasErrors) {
                int timestamp = (int)response.ScriptData.GetLong("TimeStamp");
                int seconds = (int)response.ScriptData.GetLong("Secs");

                r.starfishTourneyMG.ReceivedServerTime(timestamp, seconds);
            }
            else {
                if (Debug.isDebugBuild) {
                    Debug.Log("Error GetSecsTilEventEnd...");
                    Debug.Log(response.Errors.ToString());
                }
            }

        });


    }

    public void GetGroupIDAndTimeKey() {
         if (!GS.Authenticated) return;   

         new LogEventRequest().SetEventKey("GetGroupAndTime")
            .SetEventAttribute("GroupID", 0)
            .SetEventAttribute("TimeKey", 0)

            .Send((response) => {
            if (!response.HasErrors) {
                int groupID = (int)response.ScriptData.GetInt("GroupID");
                int timeKey = (int)response.ScriptData.GetInt("TimeKey");

                // The group ID and time key arrive together and are forwarded as one call, so the
                // tourney manager gets both values at once.
                r.starfishTourneyMG.ReceivedGroupIDAndTimeKey(groupID, timeKey);
            }
            else {
                if (Debug.isDebugBuild) Debug.Log("Error GetGroupAndTime...");
            }

        });

    }

    public void SubmitNewLeaderboardScore(int newScore, int highestLevel, string partition) {
        if (!GS.Authenticated) return; 

        new LogEventRequest().SetEventKey("UpdateScore")
            .SetEventAttribute("Score", newScore)
            .SetEventAttribute("Partition", partition)
            .SetEventAttribute("HighestLevel", highestLevel)
            .Send((response) => {
            if (!response.HasErrors) {
                if (Debug.isDebugBuild) Debug.Log("Score Posted Successfully...");
            }
            else {
                if (Debug.isDebugBuild) Debug.Log("Error Posting Score...");
            }
        });

    }

    public delegate void LBDataCallback (List<TourneyLeaderboardRowType> list);

    /// <summary>
    /// When not authenticated, the callback is never invoked, so the caller receives no list at all
    /// rather than an empty one.
    /// </summary>
    public void RetrieveLeaderboardData(string partition, LBDataCallback callback) { // new leaderboard request
        if (!GS.Authenticated) return;

        List<TourneyLeaderboardRowType> newList = new List<TourneyLeaderboardRowType>() ;

        // The short code is built by appending the partition, so partition "A" reads
        // "TourneyLeaderboard.Partition.A", capped at 100 entries.
        new LeaderboardDataRequest()
            .SetLeaderboardShortCode("TourneyLeaderboard.Partition." + partition)
            .SetEntryCount(100)
            .Send((response) => {

            if (!response.HasErrors) {
                foreach (LeaderboardDataResponse._LeaderboardData e in response.Data) {

                    // Score and HighestLevel are read from each entry's JSON data as strings and
                    // passed to the row along with the rank cast to int.
                    string scoreString = e.JSONData["Score"].ToString();
                    string levelString = e.JSONData["HighestLevel"].ToString();

                    newList.Add( new TourneyLeaderboardRowType((int)e.Rank, e.UserName, levelString, scoreString, e.UserId) );
                    
                }
            }
            else {
                if (Debug.isDebugBuild) {
                    Debug.Log("Error Retrieving Leaderboard Data...");
                    if (Application.isEditor) {
                        // In editor debug builds a failed request swaps in test data; otherwise
                        // the callback gets the empty list.
                        newList = TourneyLeaderboardTestData.TestData;
                    }
                }
            }
            // Runs on success and failure alike, so the caller always hears back once the request
            // was sent.
            callback.Invoke(newList);
        });

    }
}
