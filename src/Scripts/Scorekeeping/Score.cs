/*
 * Tracks the score for the level being played and turns points into 0–3 star ratings, keeping
 * per-level high scores on disk through r.saveLoad. SetPointsForThreeStars must run first: it
 * fills pointsForThreeStarsList, indexed directly by level number, which every star calculation
 * reads. SetScoreForStars then zeroes the score and caches the three thresholds for the current
 * level, and AddAndShowScore or MatchablesCollected add points during play. At level end,
 * CheckForEarnedNewStars compares the result against the stored high score, so it has to run
 * before TryRecordHighScore overwrites that score.
 */
using System.Collections.Generic;
using UnityEngine;

public class Score : MonoBehaviour
{
    GlobalRefs r;

    public int currentScore { get; private set; }
    public int pointsForThreeStars;
    public int pointsForTwoStars;
    public int pointsForOneStar;
    public int[] highScores;
    /// <summary>
    /// Save key under which the highScores array is stored and loaded.
    /// </summary>
    string highScoreKey = "MFhsRcd";
    GameObject pointsForThreeStarsGO;
    public List<int> pointsForThreeStarsList { get; private set; }
    const string pointsPrefabName = "PointsForThreeStars";
  
    void Awake()
    {
        // The reference is fetched here because TryLoadHighScores on the next line already reads
        // r.saveLoad.
        if (!r) r = Util.GlobalRefs();
        TryLoadHighScores();
    }
    void Start()
    {
        // For Testing Seaweed
        if (Application.isEditor) TrySetNonZeroHighScoreToLevel(59);
    }

    public void SetPointsForThreeStars()
    {
        // A PointsForThreeStars resource, if one exists, supplies the threshold list from its
        // ListType component; otherwise the list is computed from the level goals.
        bool sceneHasPointsGO = Resources.Load(pointsPrefabName) != null;

        if (sceneHasPointsGO) 
        {
            var go = Resources.Load(pointsPrefabName) as GameObject;
            pointsForThreeStarsGO = Instantiate(go);
            if (pointsForThreeStarsGO != null) 
            {
                pointsForThreeStarsGO.transform.SetParent(transform);
                var listType = pointsForThreeStarsGO.GetComponent<ListType>();
                pointsForThreeStarsList = listType.ints;
            }
        } 
        else 
        {
            GeneratePointsForThreeStarsGO();
        }
    }

    void RunThreeStarPointsTests()
    {
    }

    void GeneratePointsForThreeStarsGO()
    {
        pointsForThreeStarsGO = new GameObject(pointsPrefabName);
        pointsForThreeStarsGO.transform.SetParent(transform);
        var listType = pointsForThreeStarsGO.AddComponent<ListType>();
        listType.ints = new List<int>();

        // For each level in game
        for(int i = 0; i <= r.levelGoals.numLevels; i++)
        { 
            listType.ints.Add(CalculatePointsForThreeStars(i));
        }
        pointsForThreeStarsList = listType.ints;
    }

    void TestStarsEarned()
    {
        Debug.Log("Testing ScoreUtil: StarsEarned");
        Debug.Log("");
        Debug.Log("Lv 5. 27560 should be 3. It's " + CalculateStarsEarned(27560, 5));
        Debug.Log("Lv 10. 57920 should be 3. It's " + CalculateStarsEarned(57920, 10));
        Debug.Log("Lv 19. 29400 should be 1. It's " + CalculateStarsEarned(29400, 19));
        Debug.Log("Lv 20. 61600 should be 3. It's " + CalculateStarsEarned(61600, 20));
        Debug.Log("Lv 25. 61000 should be 2. It's " + CalculateStarsEarned(61000, 25));
        Debug.Log("Lv 30. 37720 should be 2. It's " + CalculateStarsEarned(37720, 30));
        Debug.Log("Lv 34. 31640 should be 1. It's " + CalculateStarsEarned(31640, 34));
        Debug.Log("Lv 39. 20200 should be 1. It's " + CalculateStarsEarned(20200, 39));
        Debug.Log("Lv 45. 66880 should be 2. It's " + CalculateStarsEarned(66880, 45));
        Debug.Log("Lv 49. 73160 should be 3. It's " + CalculateStarsEarned(73160, 49));
    }

    public void SetScoreForStars()
    {
        currentScore = 0;
        int level = r.levelLoader.CurrentLevelNumber;
        // Throws if SetPointsForThreeStars has not filled the list yet or the level lies past its
        // end.
        pointsForThreeStars = pointsForThreeStarsList[level];
        pointsForOneStar = ScoreUtil.CalculatePointsForOneStars(level, pointsForThreeStars);
        pointsForTwoStars = ScoreUtil.CalculatePointsForTwoStars(level, pointsForThreeStars);

        r.scoreDisplay.UpdateScoreDisplay(currentScore);
    }

    public void TryRecordHighScore(int levelNumber)
    {
      // Saving happens whether or not the score beat the stored one.
      if (currentScore > highScores[levelNumber]) 
          highScores[levelNumber] = currentScore;
      
      SaveHighScores();
    }
  
    public void CheckForEarnedNewStars(int levelNumber)
    {
      // Reads the stored high score, so it has to run before TryRecordHighScore; afterwards both
      // counts would match and no new stars would be reported. For example, a stored 1 star and a
      // current 3 stars report 2 new stars.
      int priorStarsEarned = CalculateStarsEarned(highScores[levelNumber], levelNumber);
      int currentStarsEarned = CalculateStarsEarned(currentScore, levelNumber);

      if (currentStarsEarned > priorStarsEarned) 
      {
        int newStarsCount = currentStarsEarned - priorStarsEarned;
        r.starRewardsMG.NewStarsEarned(newStarsCount, levelNumber);
        r.starfishTourneyMG.NewStarsEarned(newStarsCount);
      }

      string message = "ZeroStarsEarned";
      if (currentStarsEarned == 1) message = "OneStarsEarned";
      else if (currentStarsEarned == 2) message = "TwoStarsEarned";
      else if (currentStarsEarned == 3) message = "ThreeStarsEarned";
      else if (currentStarsEarned != 0) return;

      AnalyticsUtil.LogFlurryEvent(message, "Level", levelNumber.ToString());
    }

    public int StarsEarnedForCurrentLevel()
    {
      // Uses the thresholds cached by SetScoreForStars rather than the list, so it matches
      // CalculateStarsEarned only after that call for the same level.
      if (currentScore == 0) Debug.LogWarning("Current Score is zero.");
    
      if (currentScore >= pointsForThreeStars) return 3;
    
      else if (currentScore >= pointsForTwoStars) return 2;
    
      else if (currentScore >= pointsForOneStar) return 1;
    
      else return 0;
    }

    public int CalculateStarsEarnedForLevel(int levelNumber)
    {
      return CalculateStarsEarned(highScores[levelNumber], levelNumber);
    }
  
    public void AddAndShowScore(int score, Vector3 pos)
    {
        // A zero score shows no popup or affirmation and leaves the display as it is.
        if (score == 0) return;

        r.pointsDisplay.ShowPointsAt(score, pos);
        r.affirmationsMG.TryShowNewAffirmation(score); 

        currentScore += score;
        r.scoreDisplay.UpdateScoreDisplay(currentScore);
    }

    public void MatchablesCollected(int num, Vector3 pos)
    {
        int score = ScoreUtil.ScoreForCollected(num);
        AddAndShowScore(score, pos);
    }

    void SaveHighScores()
    {
        r.saveLoad.SaveIntArray(highScoreKey, highScores);
    }
  
    void TryLoadHighScores()
    {
        if (r.saveLoad.KeyExists(highScoreKey))
            highScores = r.saveLoad.LoadIntArray(highScoreKey);
        else 
            highScores = new int[2000]; //make a 0 array
    }
  
    public int HighestScoredLevel() 
    {
      if (highScores == null) TryLoadHighScores();
    
      // Index 0 is skipped and the first zero score ends the run: scores {0, 500, 300, 0, …}
      // return 2, and a zero at index 1 returns 0.
      for (int k = 1; k < highScores.Length; k++) 
        if (highScores[k] == 0) return k-1;
    
      return highScores.Length-1;
    }

    public void TrySetNonZeroHighScoreToLevel(int level)
    {
      // Raises levels 1 through the clamped level to at least 1 point, which counts them as scored
      // for HighestScoredLevel, and keeps any higher score already stored.
      level = Mathf.Min(level, r.levelGoals.numLevels);

      for (int k = 1; k <= level; k++) 
        if (1 > highScores[k]) 
          highScores[k] = 1;

      SaveHighScores();
      r.areaLabelsMG.FullReset();
    }

    void DebugSetZeroHighScoreFromLevel(int level)
    {
      int numLevels = r.levelGoals.numLevels;

      // A numLevels of 0 means the level goals have not been set, so nothing is cleared.
      if (numLevels == 0)
      {
        Debug.LogWarning("numLevels Not Set Yet");
        return;
      }

      for (int k = level; k <= numLevels; k++) highScores[k] = 0;
    
    
      SaveHighScores();
      r.areaLabelsMG.FullReset();
    }
  
    public int CurrentPointsForStars(int starNumber) 
    {
      switch (starNumber) 
      {
        case 1: 
          return pointsForOneStar;
        
        case 2: 
          return pointsForTwoStars;
        
        case 3: 
          return pointsForThreeStars;

        default:
          return 0;
      }
    }

    int CalculatePointsForThreeStars (int levelNumber)
    {
        // Levels with no goal entry get a fixed threshold of 100000.
        if (levelNumber >= r.levelGoals.lvGoals.Length)
        {
            return 100000;
        }
        int mult = r.levelGoals.lvGoals[levelNumber].moves;
        if (mult == 0) Debug.LogWarning("moves count must be > 0");
        float tilesMultiplier = ScoreUtil.TilesMultiplier(levelNumber);
        float colorMult = ScoreUtil.ColorsMult(levelNumber);
        float levelMultiplier = ScoreUtil.LevelMultiplier(levelNumber);
        // The moves count scaled by the three multipliers and rounded; a moves count of 0 only
        // logs a warning and yields 0.
        int calculatedStarScore = Mathf.RoundToInt(mult * colorMult * levelMultiplier * tilesMultiplier);
        return calculatedStarScore;
    }
  
    public int CalculateStarsEarned(int pointsEarned, int levelNumber)
    {
      // Recomputes the one- and two-star cutoffs from the list on each call, so it works for any
      // level, not only the current one.
      int pointsFor3star = pointsForThreeStarsList[levelNumber];
      if (pointsEarned >= pointsFor3star) return 3;
      else if (pointsEarned >= ScoreUtil.CalculatePointsForTwoStars(levelNumber, pointsFor3star)) return 2;
      else if (pointsEarned >= ScoreUtil.CalculatePointsForOneStars(levelNumber, pointsFor3star)) return 1;
      else return 0;
    }
  
    public int CalculatePointsForStars(int levelNumber, int starNumber)
    {
      int pointsFor3star = pointsForThreeStarsList[levelNumber];
      if (starNumber == 1) return ScoreUtil.CalculatePointsForOneStars(levelNumber, pointsFor3star);
      else if (starNumber == 2) return ScoreUtil.CalculatePointsForTwoStars(levelNumber, pointsFor3star);
      else if (starNumber == 3) return pointsFor3star;
      else 
      {
        Debug.LogWarning("starNumber out of range");
        return 0;
      }
    }
}
