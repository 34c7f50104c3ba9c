/*
 * Runs the LevelValidation component's ValidateAllGoals on a booted game and reads the Unity log
 * lines it leaves. A clean run must log only its start and end lines. A run after one level's
 * layout has been altered in memory must report the missing goal tiles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level validation tool: every shipped layout holds what its level's goals need.
public class LevelValidationTests
{
    static void Validate(TestGame game)
    {
        new GameObject("LevelValidation").AddComponent<LevelValidation>().ValidateAllGoals();
    }

    [Fact]
    public void AllLevelsPassTheValidationWithoutWarnings()
    {
        using (var game = new TestGame().Boot(1f))
        {
            // Only log lines after this index belong to the validation, so messages from boot are
            // left out of the comparison.
            int from = game.Log.Count;
            Validate(game);
            Assert.Equal(new[] { "Validating Goals...", "Goals Validation Complete" }, game.Log.Skip(from));
            game.NoExceptions();
        }
    }

    [Fact]
    public void ALevelMissingItsGoalTilesIsReported()
    {
        using (var game = new TestGame().Boot(1f))
        {
            var level = (GameObject)Resources.Load("Levels/Level023");  // its 35 barnacles become shells
            // Every Barnacle cell of the loaded prefab is swapped for the Wild sprite, inactive
            // cells included, so the validator counts 0 against the 35 the goals need.
            foreach (SpriteRenderer cell in level.transform.Find("BasicTiles").GetComponentsInChildren<SpriteRenderer>(true))
                if (cell.sprite.name.StartsWith("Barnacle")) cell.sprite = game.R.sprites.Wild;
            int from = game.Log.Count;
            Validate(game);
            Assert.Contains("!EnoughTilesOfGoalTypeInPrefab Level023 Barnacle Needed: 35 Counted: 0", game.Log.Skip(from));
            Assert.Contains("Not Enough Goals of type Barnacle in Level 23", game.Log.Skip(from));
        }
    }
}
