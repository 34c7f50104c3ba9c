using UnityEngine;

// Points and star thresholds.
// Three stars: moves * ColorsMult * LevelMultiplier * TilesMultiplier (see Score.CalculatePointsForThreeStars),
// two stars at 75% of that, one star at 30%.
public static class ScoreUtil
{
    const float oneStarShare = 0.3f;
    const float twoStarsShare = 0.75f;
    const float pointsPerMoveAllColors = 6000f;      // divided by the colors in play
    const float specialTilesMultiplier = 0.8f;

    // a group of n tiles: 160 for 2, 360 for 3, 1000 for 5, 1960 for 7 (a puffer: an affirmation)
    public static int ScoreForCollected(int num)
    {
        return 40 * num * num;
    }

    public static int CalculatePointsForOneStars(int levelNumber, int pointsForThreeStars)
    {
        return Mathf.RoundToInt(pointsForThreeStars * oneStarShare);
    }

    public static int CalculatePointsForTwoStars(int levelNumber, int pointsForThreeStars)
    {
        return Mathf.RoundToInt(pointsForThreeStars * twoStarsShare);
    }

    // points a move is worth: fewer colors make bigger groups
    public static float ColorsMult(int levelNumber)
    {
        ColorType[] unColors = Util.GlobalRefs().levelGoals.lvGoals[levelNumber].unColors;
        int colorsCount = 6 - (unColors == null ? 0 : unColors.Length);
        return pointsPerMoveAllColors / colorsCount;
    }

    // later levels: more fish and boosters at hand
    public static float LevelMultiplier(int levelNumber)
    {
        return 1f + levelNumber / 600f;
    }

    // special goal tiles take cells and moves away from big color groups
    public static float TilesMultiplier(int levelNumber)
    {
        GlobalRefs r = Util.GlobalRefs();
        foreach (GoalItemType goalItem in r.levelGoals.lvGoals[levelNumber].goals)
        {
            if (!r.goalTypes.GoalTypeIsColoredMatchable(goalItem.goalType))
            {
                return specialTilesMultiplier;
            }
        }
        return 1f;
    }
}
