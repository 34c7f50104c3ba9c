/*
 * Keeps the player's display name and GameSparks user ID in PlayerPrefs and syncs them with
 * GameSparks. Awake restores both saved values, and Start schedules device authentication one
 * second later. Authentication sends the name, generating a "Player N" name first if it is empty,
 * and stores the user ID it gets back. UpdateDisplayName filters listed words, saves the name
 * locally and, only when authenticated, sends it to the server.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using GameSparks.Core;
using GameSparks.Api.Responses;
using GameSparks.Api.Requests;
using GameSparks.Api.Messages;

// This class is used as a data hub for Game Sparks

public class GameSparksHub : MonoBehaviour {

    [Header("SET")]
    public TextMeshProUGUI playerNameSupport;

    public string PlayerName { get; private set; }
    public string UserID { get; private set;
}

    private string playerNameKey = "GamesparksPlayerNameKey";
    private string userIDKey = "GamesparksUserIDKey";
    private readonly string defaultNamePrefix = "Player";   


    private void Awake() {
        if (PlayerPrefs.HasKey(playerNameKey)) {
            PlayerName = PlayerPrefs.GetString(playerNameKey);
            // Saving the restored name again also writes it into the playerNameSupport text.
            SavePlayerName();
        }
        if (PlayerPrefs.HasKey(userIDKey)) {
            UserID = PlayerPrefs.GetString(userIDKey);
        }
    }

    private void Start() {
        if (playerNameSupport == null) Debug.LogWarning("playerNameSupport == null");
       
        Invoke("AuthenticatePlayer", 1f);
    }

    public void AuthenticatePlayer() {
        // Returns at once when already authenticated, so repeated calls send no second request.
        if (GS.Authenticated) return;
        EnsurePlayerNameIsNotEmpty();
        new DeviceAuthenticationRequest()
            .SetDisplayName(PlayerName)
            .Send((response) => {
                // Only a successful response replaces and persists UserID; on error the previous
                // value stays.
                if (!response.HasErrors) {
                    UserID = response.UserId;
                    PlayerPrefs.SetString(userIDKey, UserID);
                    PlayerPrefs.Save();
                    Debug.Log("Device Authenticated... UserID: " + UserID);
                }
                else {
                    if (Debug.isDebugBuild) Debug.Log("Error Authenticating Device...");
                }
            });
    }

    // used for Name Entry dialog confirm button
    public void UpdateDisplayName(string newName) {
        // Empty or single-space input keeps the current name, after making sure one exists.
        if (newName == string.Empty || newName == " ") { // this is to block nested dialog opens

            EnsurePlayerNameIsNotEmpty();
            newName = PlayerName; // keep the old name
        }

        // Every occurrence of each listed substring is replaced by "-", case-sensitively and in
        // list order; for example "Titan" becomes "-an".
        foreach (string badWord in badWords) {
            if (newName.Contains(badWord)) {
                newName = newName.Replace(badWord, "-");
            }
        }

        PlayerName = newName;
        SavePlayerName();

        // The name is saved locally even without authentication; only the server update is
        // skipped.
        if (!GS.Authenticated) return;
        
        new ChangeUserDetailsRequest()
            .SetDisplayName(newName)
            .Send((response) => {
                GSData scriptData = response.ScriptData;
            });
    }

    private void SavePlayerName() {
        if (playerNameSupport) {
            playerNameSupport.text = PlayerName;
        }
        PlayerPrefs.SetString(playerNameKey, PlayerName);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Generated names contain the "Player" prefix and so count as invalid, as does any name
    /// containing it, such as "BestPlayer".
    /// </summary>
    public bool PlayerNameIsValid() {
        if (string.IsNullOrEmpty(PlayerName)) return false;
        if (PlayerName.Contains(defaultNamePrefix)) return false;
        return true;
    }

    private void EnsurePlayerNameIsNotEmpty() {
        if (string.IsNullOrEmpty(PlayerName)) {
            // The integer Random.Range excludes its maximum, so the number runs from 1 to 99998,
            // giving names like "Player 4821".
            int num = UnityEngine.Random.Range(1, 99999);
            PlayerName = defaultNamePrefix + " " + num.ToString();
            SavePlayerName();
        }
    }

    /// <summary>
    /// Hidden from the inspector; UpdateDisplayName checks these in this order.
    /// </summary>
    [HideInInspector]
    public List<string> badWords = new List<string>() {
        "Fuck", "fuck",
        "F*ck", "f*ck",
        "Fvck", "fvck",
        "Bitch", "bitch",
        "Cunt", "cunt",
        "Shit", "shit",
        "$hit",
        "Piss", "piss",
        "Cock", "cock",
        "Tit", "tit"
        };

}
