/*
 * Drives the map through taps and timed waits on the host. It opens, closes and then plays the
 * next level's start dialog, and finishes level 30 to see the next area unlocked. It also reopens
 * a dialog while the dark screen is still fading out.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The map: the next level button opens the level start dialog; a new area unlocks after its 30th level.
public class MapTests
{
    [Fact]
    public void NextLevelButtonOpensTheStartDialogOfTheNextLevelAndPlayLoadsIt()
    {
        // WithLevelsBeaten(2) saves high scores for levels 1 and 2, so the next level button leads
        // to level 3.
        using (var game = new TestGame().WithLevelsBeaten(2).Boot())
        {
            var r = game.R;
            game.CloseDialogs();
            game.Tap("Map/AreaLabels/AreaLabel1/NextLevelButton");
            game.Host.Wait(1f);
            Assert.Equal("Level 3", r.levelStartDialog.levelNumberText.text);
            game.Tap("GlobalCanvas/Dialogs/LevelStartDialog/Panel/CloseButton");
            game.Host.Wait(1f);
            Assert.False(r.levelStartDialog.gameObject.activeSelf);
            Assert.True(r.mapGO.activeSelf);

            game.Tap("Map/AreaLabels/AreaLabel1/NextLevelButton");
            game.Host.Wait(1f);
            game.Tap("GlobalCanvas/Dialogs/LevelStartDialog/Panel/PlayButton");
            game.Host.Wait(1f);
            Assert.Equal(3, r.levelLoader.CurrentLevelNumber);
            Assert.True(r.levelsGO.activeSelf);
            Assert.False(r.mapGO.activeSelf);
            game.NoExceptions();
        }
    }

    [Fact]
    public void WinningTheThirtiethLevelUnlocksTheNextAreaOnTheMap()
    {
        using (var game = new TestGame().WithLevelsBeaten(29).Boot())
        {
            var r = game.R;
            game.PlayLevel(30);
            foreach (GoalItemType goal in r.goalMG.goalItems.ToList())     // the mermaids reach the bottom
                while (r.goalMG.NumberLeft(goal.goalType) > 0) r.goalMG.GoalCollected(goal.goalType);
            // Fifteen seconds lets the win sequence run until the level complete dialog and its
            // Continue button are up.
            game.Host.Wait(15f);
            game.Tap("GlobalCanvas/Dialogs/LevelCompleteDialog/Panel/ContinueButton");
            game.Host.Wait(1f);

            Assert.True(r.mapGO.activeSelf);
            // With 30 levels beaten, the next level button on the map shows 31.
            Assert.Equal("31", r.nextLevelButton.numberText.text);
            AreaUnlockedDialog dialog;
            while ((dialog = Object.FindObjectOfType<AreaUnlockedDialog>()) == null)
            {   // the map's other queued dialogs come first
                // Each pass hides the first dialog that is not already exiting, then waits a
                // second, until an AreaUnlockedDialog has been instantiated.
                Object.FindObjectsOfType<DialogAnims>().First(d => !d.Exiting).Hide();
                game.Host.Wait(1f);
            }
            Assert.Equal("School of Fish Submarine Class", dialog.areaNameText.text);
            game.Tap("GlobalCanvas/Dialogs/AreaUnlockedDialog(Clone)/Panel/CloseButton");
            game.Host.Wait(3f);
            // With a precision of 0, Assert.Equal compares the values rounded to whole numbers, so
            // the camera must rest about 20 units up.
            Assert.Equal(20f, r.mapCamera.transform.position.y, 0);
            game.NoExceptions();
        }
    }

    [Fact]
    public void ADialogOpenedWhileTheDarkScreenFadesOutDarkensItFully()
    {
        using (var game = new TestGame().WithLevelsBeaten(2).Boot())
        {
            game.CloseDialogs();
            game.Tap("Map/AreaLabels/AreaLabel1/NextLevelButton");
            game.Host.Wait(1f);
            // The dialog is closed and reopened with no wait between, so the second open falls
            // inside the dark screen's fade out. Two seconds later the dark screen's Image must be
            // fully at Colors.Black.mainColor.
            game.Tap("GlobalCanvas/Dialogs/LevelStartDialog/Panel/CloseButton");
            game.Tap("Map/AreaLabels/AreaLabel1/NextLevelButton");
            game.Host.Wait(2f);
            Assert.Equal(Colors.Black.mainColor, game.Find("GlobalCanvas/DarkScreen").GetComponent<UnityEngine.UI.Image>().color);
            game.NoExceptions();
        }
    }
}
