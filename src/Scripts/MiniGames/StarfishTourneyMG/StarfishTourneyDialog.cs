/*
 * Shows the tourney leaderboard dialog. SetupAndShow clears old rows, asks the leaderboard service
 * for one partition and shows the dialog; DataHasLoaded later fills in the rows, the pinned player
 * row and the button label. ClaimState is set at setup and decides whether the event timer or the
 * claim button is visible, and whether MovedOut claims the prize with the player's rank.
 * GlobalRefs are fetched in SetupAndShow, so it must run before MovedOut or DataHasLoaded.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class StarfishTourneyDialog : MonoBehaviour {
    [Header("Set")]
    public Transform contentT;
    public GameObject claimButtonGO;
    public GameObject eventTimerGO;
    public TextMeshProUGUI statusText;
    public TextMeshProUGUI claimButtonText;
    
    private GlobalRefs r;
    public DialogAnims dialogAnims;
    public bool ClaimState { get; private set; }

    private TourneyLeaderboardRow playerRow;
    private int playerRank;
    
    /// <summary>
    /// Only logs when an inspector reference is missing; the dialog still runs.
    /// </summary>
    private void Awake() {
        if (!contentT || !claimButtonGO || !eventTimerGO || !statusText || !claimButtonText) {
            Debug.LogWarning("Set!");
            return;
        }
    }
    
    public void SetupAndShow(string currentPartition, bool claimPrizeState = false) {
        r = Util.GlobalRefs();
        dialogAnims = GetComponent<DialogAnims>();
        claimButtonGO.SetActive(false);
        eventTimerGO.SetActive(!claimPrizeState);
        ClaimState = claimPrizeState;

        // This row sits outside the scroll content and mirrors the local player's entry; it is
        // looked up by path on every setup.
        playerRow = transform.Find("Panel").Find("PlayerTourneyLeaderboardRow").GetComponent<TourneyLeaderboardRow>();
        
        // Destroy only takes effect after the frame, so iterating contentT while removing rows
        // does not skip children.
        foreach (Transform child in contentT) {
            Destroy(child.gameObject);
        }
        
        r.gameSparksLeaderboard.RetrieveLeaderboardData(currentPartition, DataHasLoaded);
        statusText.text = "Waiting for leaderboard to load";
        
        dialogAnims.Show(false);
    }
    
    public void ClaimPrize() {
        dialogAnims.Hide();
    }

    public void MovedOut() {
        if (ClaimState) {  
            r.starfishTourneyMG.ClaimPrizeAndStartNextEvent(playerRank);
        }
    }

    public void DataHasLoaded(List<TourneyLeaderboardRowType> leaderboardData) {
        // The callback may arrive after the dialog was closed; in that case nothing is built.
        if (!gameObject.activeSelf) {
            return;
        }

        const string eventCompleteTxt = "Tourney Complete.";
        const string eventInProgressTxt = "Earn Stars to compete!";
        statusText.text = ClaimState ? eventCompleteTxt : eventInProgressTxt;

        claimButtonGO.SetActive(ClaimState);
        
        foreach (TourneyLeaderboardRowType row in leaderboardData) {
            GameObject rowGO = Instantiate(r.prefabs.starfishTourneyLeaderRow, contentT);
            TourneyLeaderboardRow tourneyRow = rowGO.GetComponent<TourneyLeaderboardRow>();
            tourneyRow.UpdateRow(row.PlayerRank, row.PlayerName, row.PlayerLevel, row.PlayerScore);
            
            // The local player is matched by UserID, and their entry appears both in the list and
            // in the pinned row.
            if (row.UserID == r.gameSparksHub.UserID) {
                playerRow.UpdateRow(row.PlayerRank, row.PlayerName, row.PlayerLevel, row.PlayerScore);
                playerRank = row.PlayerRank;
            }
        }

        const string okayText = "Okay";
        const string claimText = "Claim";
        // Only ranks 1 through 10 read Claim; anything else, including the default 0, reads Okay.
        claimButtonText.text = playerRank > 0 && playerRank <= 10 ? claimText : okayText;
    }
}
