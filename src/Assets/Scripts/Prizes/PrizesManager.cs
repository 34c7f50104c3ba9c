/*
 * Grants prize rewards. One prize can give boosts, coins and full lives at once, because the three
 * checks are independent. PrizesCount sets both the boost amount and the coin amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizesManager : MonoBehaviour
{
    GlobalRefs r;

    void Awake()
    {
        r = Util.GlobalRefs();
    }

    public void RedeemPrizes(List<Prize> prizes, bool showCoinsAnim)
    {
        foreach (Prize p in prizes)
        {
            RedeemPrize(p, showCoinsAnim);
        }
    }

    public void RedeemPrize(Prize prize, bool showCoinsAnim)
    {
        // Boosters
        if (prize.PrizeBoost != null)
        {
            r.boostMG.AddBoosts(prize.PrizeBoost, prize.PrizesCount);
        }

        // Coins
        if (prize.PrizeType == Prize.Type.Coin)
        {
            r.currencyManager.EarnCurrency(prize.PrizesCount, showCoinsAnim);
        }

        if (prize.FullEnergy)
        {
            r.livesMG.RefillAllLives();
        }
    }
}
