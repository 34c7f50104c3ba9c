using System.Collections.Generic;

// the prizes besides coins that a rewards chest can hold
public static class Prizes
{
    public static List<Prize> ShuffledNonCoinPrizes()
    {
        GlobalRefs r = Util.GlobalRefs();
        List<Prize> prizes = new List<Prize>();

        foreach (BoostType boost in r.boosts.AllBoosts())
        {
            prizes.Add(new Prize(boost, 1));
        }
        prizes.Add(new Prize("Full Lives", r.sprites.LivesIcon, true));

        Util.Shuffle(prizes);
        return prizes;
    }
}
