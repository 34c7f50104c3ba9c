/*
 * Answers the tutorial flow's questions: which texts and step name a level's tutorial uses, and
 * which tiles each step lifts, found by scanning the live board through TileUtil. Tile lists come
 * back as GameObjects in the order the scans meet them, and are empty when nothing qualifies.
 */
using System.Collections.Generic;
using UnityEngine;

// What the level tutorials show: the texts of the fish tutorials (levels 2 to 5) and the tiles each step lifts.
public static class TutorialData
{
    public static TutorialType Level(int levelNumber)
    {
        // Only levels 2, 3 and 4 have their own texts. Every other number, 5 included, gets the
        // general text with an empty second text and step name.
        switch (levelNumber)
        {
            case 2:
                return new TutorialType("Match 5 or 6 shells to make a Swordfish!",
                                        "Tap the Swordfish to break a whole row or column!", "Level2Step2", 0);
            case 3:
                return new TutorialType("Match 7 or 8 shells to make a Puffer!",
                                        "Tap the Puffer to break all the shells around him!", "Level3Step2", 0);
            case 4:
                return new TutorialType("Match 9 or more shells to make an Octopus!",
                                        "Tap the Octopus to break all the shells of his color!", "Level4Step2", 0);
            default:
                return new TutorialType("Bigger matches make bigger fish. Match as many shells as you can!",
                                        string.Empty, string.Empty, 0);
        }
    }

    // step 1: the biggest group of matching shells on the board, the one that makes the fish
    public static List<GameObject> Step1TapList(int levelNumber)
    {
        List<Matchable> biggestGroup = new List<Matchable>();
        foreach (Matchable matchable in TileUtil.AllMatchables())
        {
            List<Matchable> group = matchable.AllMatchingMatchables();
            // Strictly greater, so on a tie the first group found stays. Every tile's group is
            // computed, so a group of n tiles is built n times.
            if (group.Count > biggestGroup.Count)
            {
                biggestGroup = new List<Matchable>(group);
            }
        }
        return GameObjectsOf(biggestGroup);
    }

    // step 2: the fish tiles the first step made
    public static List<GameObject> Step2TapList(int levelNumber)
    {
        List<GameObject> fishGOs = new List<GameObject>();
        // Lists every tile that TileUtil.AllFishTiles returns.
        foreach (FishTile fish in TileUtil.AllFishTiles())
        {
            fishGOs.Add(fish.gameObject);
        }
        return fishGOs;
    }

    // level 1: a group of red shells to tap
    public static List<GameObject> TwoRedLevelOneTiles()
    {
        GlobalRefs r = Util.GlobalRefs();
        foreach (Matchable matchable in TileUtil.AllMatchables())
        {
            // Non-red shells are skipped. The first red shell whose group has two or more members
            // decides, and its whole group is returned, which can be more than two tiles.
            if (matchable.goal.goalType != r.goalTypes.Red) continue;

            List<Matchable> group = matchable.AllMatchingMatchables();
            if (group.Count >= 2)
            {
                return GameObjectsOf(group);
            }
        }
        // With no red group of two or more, the result is an empty list, not null.
        return new List<GameObject>();
    }

    static List<GameObject> GameObjectsOf(List<Matchable> matchables)
    {
        List<GameObject> gos = new List<GameObject>();
        foreach (Matchable matchable in matchables)
        {
            gos.Add(matchable.gameObject);
        }
        return gos;
    }
}
