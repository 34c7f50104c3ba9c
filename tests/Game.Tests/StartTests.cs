/*
 * Boots the game with and without saved progress and checks where the player lands and what the
 * first screen shows. It also checks that the host's rotate command moves the level between the
 * portrait and landscape camera setups and back.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The start: a new player lands in level 1, a player with progress on the map.
public class StartTests
{
    [Fact]
    public void NewPlayerStartsInLevelOneWithItsGoalsAndTutorial()
    {
        // With no saved high scores the game starts straight in level 1 rather than on the map.
        using (var game = new TestGame().Boot(4))
        {
            Assert.True(game.R.levelsGO.activeSelf);
            Assert.False(game.R.mapGO.activeSelf);
            Assert.Equal(1, game.R.levelLoader.CurrentLevelNumber);
            // Level 1 starts with 49 shells and 15 moves, and its goals are 10 blue and 4 red, in
            // that order.
            Assert.Equal(49, TileUtil.AllMatchables().Count);
            Assert.Equal("15", game.Find("Main Camera/Levels/LevelCanvas/LevelHUD/Moves/MovesText").GetComponent<TextMeshProUGUI>().text);
            var goals = game.R.lvHudGoalDisplay.goalItems;
            Assert.Equal(new[] { game.R.goalTypes.Blue, game.R.goalTypes.Red }, goals.Select(g => g.goalType));
            Assert.Equal(new[] { "10", "4" }, goals.Select(g => g.remainingText.text));
            Assert.False(game.R.levelGoalsDialog.gameObject.activeSelf);    // slid in and out again
            Assert.Equal("Tap on 2 or more matched shells to collect them!",
                game.Find("GlobalCanvas/Dialogs/LevelTutorials/Panel/MainImage/TutorialText").GetComponent<TextMeshProUGUI>().text);
            game.NoExceptions();
        }
    }

    [Fact]
    public void TurningTheDeviceMovesTheLevelToTheLandscapeCameraAndBack()
    {
        using (var game = new TestGame().Boot(4))
        {
            Transform level = game.Find("Main Camera/Levels/Level001(Clone)").transform;
            // In portrait the level sits at y -5.1. After rotate it moves to -7.1 and the main
            // camera to z -21; a second rotate brings the level back to -5.1, compared to three
            // decimals.
            Assert.Equal(-5.1f, level.position.y, 3);
            game.Host.Run("rotate");
            game.Host.Wait(1f);
            Assert.Equal(-7.1f, level.position.y, 3);
            Assert.Equal(-21f, Camera.main.transform.position.z);
            game.Host.Run("rotate");
            game.Host.Wait(1f);
            Assert.Equal(-5.1f, level.position.y, 3);
            game.NoExceptions();
        }
    }

    [Fact]
    public void PlayerWithProgressStartsOnTheMapAtTheNextLevel()
    {
        using (var game = new TestGame().WithLevelsBeaten(3).Boot())
        {
            Assert.True(game.R.mapGO.activeSelf);
            Assert.False(game.R.levelsGO.activeSelf);
            Assert.True(game.R.sidebarGO.activeSelf);
            Assert.Equal("4", game.R.nextLevelButton.numberText.text);
            // A player with three levels beaten sees 50 coins in the currency tray.
            Assert.Equal("50", game.Find("GlobalCanvas/CurrencyTray/Coins/CoinsText").GetComponent<TextMeshProUGUI>().text);
            game.NoExceptions();
        }
    }
}
