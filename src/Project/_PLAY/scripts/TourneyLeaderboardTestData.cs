/*
 * Supplies a fixed list of seven leaderboard rows, ranked 1 to 7, as TourneyLeaderboardRowType
 * values.
 */
using System.Collections.Generic;

// stand-in leaderboard rows for the editor, when the server can't be reached
public static class TourneyLeaderboardTestData
{
    /// <summary>
    /// Each read builds a new list, so a caller may sort or change it without affecting the next
    /// read. The two numeric columns after the name are passed as strings and fall from row to row.
    /// </summary>
    public static List<TourneyLeaderboardRowType> TestData
    {
        get
        {
            return new List<TourneyLeaderboardRowType>
            {
                new TourneyLeaderboardRowType(1, "Marina", "212", "58", "test-user-1"),
                new TourneyLeaderboardRowType(2, "Finn", "187", "47", "test-user-2"),
                new TourneyLeaderboardRowType(3, "Coral", "150", "41", "test-user-3"),
                new TourneyLeaderboardRowType(4, "Shelly", "96", "33", "test-user-4"),
                new TourneyLeaderboardRowType(5, "Nemo", "64", "25", "test-user-5"),
                new TourneyLeaderboardRowType(6, "Pearl", "41", "18", "test-user-6"),
                new TourneyLeaderboardRowType(7, "Bubbles", "23", "9", "test-user-7")
            };
        }
    }
}
