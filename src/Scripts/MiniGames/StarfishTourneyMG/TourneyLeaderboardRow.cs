/*
 * Fills one tournament leaderboard row from rank, name, level and score, and derives the coin
 * reward and both reward markers from the rank through the starfish tourney manager.
 */
using UnityEngine;
using TMPro;

public class TourneyLeaderboardRow :MonoBehaviour {
    public TextMeshProUGUI playerRankText;
    public TextMeshProUGUI playerNameText;
    public TextMeshProUGUI playerLevelText;
    public TextMeshProUGUI playerScoreText;
    public TextMeshProUGUI coinsRewardText;
    public GameObject fishRewardGO;
    public GameObject topRewardGO;

    private GlobalRefs r;

    public void UpdateRow(int playerRank, string playerName, string playerLevel, string playerScore) {
        r = Util.GlobalRefs();
        
        playerRankText.text = playerRank.ToString();
        playerNameText.text = playerName;
        playerLevelText.text = "Level " + playerLevel;
        playerScoreText.text = playerScore;
        coinsRewardText.text = r.starfishTourneyMG.CoinsForRank(playerRank).ToString();
        // The top-reward marker shows whenever the rank earns any coins, so it follows the same
        // lookup as the coin text.
        topRewardGO.SetActive(r.starfishTourneyMG.CoinsForRank(playerRank) > 0);
        fishRewardGO.SetActive(r.starfishTourneyMG.NarwhalForRank(playerRank));
    }
}
