/*
 * Holds one tournament leaderboard row; rank is an integer, while name, level, score and user ID
 * are stored as strings exactly as passed in.
 */
using UnityEngine;

public class TourneyLeaderboardRowType
{
    public TourneyLeaderboardRowType(int rank, string name, string level, string score, string id)
    {
        PlayerRank = rank;
        PlayerName = name;
        PlayerLevel = level;
        PlayerScore = score;
        UserID = id;
    }

    public int PlayerRank { get; set; }
    public string PlayerName { get; set; }
    public string PlayerLevel { get; set; }
    public string PlayerScore { get; set; }
    public string UserID { get; set; }
}
