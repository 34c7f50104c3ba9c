/*
 * Exercises the in-level options menu and the map sidebar. Each test boots a fresh TestGame and
 * acts through taps on object paths or world positions, waiting on the host for animations to
 * settle. It covers exiting a level before and after a move, muting music and sound across a
 * restart, the level 1 tap tutorial, and the idle hint that tints a group of shells.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The options menu, the mute toggles, the level tutorial and the hints.
public class OptionsTests
{
    /// <summary>
    /// Opens the options menu from the level HUD, waits half a second for it to show, then taps
    /// Exit. Callers then check whether the map or the quit dialog came up.
    /// </summary>
    static void Exit(TestGame game)
    {
        game.Tap("Main Camera/Levels/LevelCanvas/LevelHUD/OptionsButton");
        game.Host.Wait(0.5f);
        game.Tap("GlobalCanvas/OptionMenu/ExitLevelButton");
        game.Host.Wait(1f);
    }

    [Fact]
    public void ExitBeforeAMoveShowsTheMapAndAfterAMoveAsksFirst()
    {
        // Six saved high scores let PlayLevel open level 7 through its start dialog.
        using (var game = new TestGame().WithLevelsBeaten(6).Boot())
        {
            var r = game.R;
            game.PlayLevel(7);
            Exit(game);
            Assert.True(r.mapGO.activeSelf);
            Assert.False(r.levelsGO.activeSelf);

            game.PlayLevel(7);
            // A group of two or more is the smallest a tap collects, as level 1's tutorial text
            // says, so this picks a real move.
            Matchable m = TileUtil.AllMatchables().First(t => t.AllMatchingMatchables().Count >= 2);
            game.Host.TapAt(m.transform.position.x, m.transform.position.y);
            game.Host.Wait(2.5f);
            Exit(game);
            // Once a move has been made, Exit no longer leaves at once: the level stays shown
            // behind the quit dialog.
            Assert.True(r.levelsGO.activeSelf);
            game.Tap("GlobalCanvas/Dialogs/QuitLevelDialog(Clone)/Panel/PlayOnButton");
            game.Host.Wait(1f);
            Assert.True(r.winLose.LevelIsInPlay());

            // Quitting from the dialog ends in the level fail dialog rather than going straight to
            // the map.
            Exit(game);
            game.Tap("GlobalCanvas/Dialogs/QuitLevelDialog(Clone)/Panel/QuitButton");
            game.Host.Wait(1.5f);
            Assert.True(r.levelFailDialog.gameObject.activeSelf);
            game.NoExceptions();
        }
    }

    [Fact]
    public void MutedMusicAndSoundAreSavedAndComeBackAfterARestart()
    {
        using (var game = new TestGame().WithLevelsBeaten(3).Boot())
        {
            game.Tap("GlobalCanvas/MapUIGroup/SidebarButton");
            game.Host.Wait(1f);
            game.Tap("GlobalCanvas/Sidebar/AudioMuteControl/MuteMusicToggle");
            game.Tap("GlobalCanvas/Sidebar/AudioMuteControl/MuteSoundToggle");
            Assert.True(game.R.audioMute.MusicMuted);
            // Muting music stops the music AudioSource at once, not only after a restart.
            Assert.False(game.R.audioPlayer.musicAS.isPlaying);

            // Restart boots a new host on the same save folder, so the mute state can only come
            // back from what was saved.
            game.Restart();
            Assert.True(game.R.audioMute.MusicMuted && game.R.audioMute.SoundMuted);
            // Every registered mute control must show both toggles on, not just the sidebar's.
            Assert.All(game.R.audioMute.audioMuteControls, c => Assert.True(c.muteMusicToggle.isOn && c.muteSoundToggle.isOn));
            game.NoExceptions();
        }
    }

    [Fact]
    public void TheTapTutorialAdvancesWithTheMoveAndClosesToThePlay()
    {
        // With no saved high scores the game starts in level 1; four seconds lets its tutorial
        // come up.
        using (var game = new TestGame().Boot(4))
        {
            var r = game.R;
            var text = game.Find("GlobalCanvas/Dialogs/LevelTutorials/Panel/MainImage/TutorialText").GetComponent<TextMeshProUGUI>();
            // The tutorial lifts two red goal tiles in front of the board (z below zero), and the
            // player must not be able to move while it still waits to start.
            Assert.Equal(2, r.lvTuts.tilesToLift.Count);
            Assert.All(r.lvTuts.tilesToLift, t => Assert.True(t.GetComponent<GoalTile>().goalType == r.goalTypes.Red && t.transform.position.z < 0f));
            Assert.False(r.movesMG.PlayerCanMove() && r.lvTuts.WaitingForTutorialToStart());

            Vector3 red = r.lvTuts.tilesToLift[0].transform.position;
            // Tapping a lifted red tile is the move the tutorial asks for; after it the tutorial
            // shows its second text.
            game.Host.TapAt(red.x, red.y);
            game.Host.Wait(2.5f);
            Assert.Equal("Collect the remaining shells until the goal is complete!", text.text);

            game.Tap("GlobalCanvas/Dialogs/LevelTutorials/Panel/ContinueButton");
            game.Host.Wait(1f);
            // Closing the tutorial hands the level over: the exit button is shown again and the
            // booster tray sits in its show position.
            Assert.True(r.lvTuts.HasFinished);
            Assert.False(r.lvTuts.gameObject.activeSelf);
            Assert.True(game.Find("GlobalCanvas/OptionMenu/ExitLevelButton").activeSelf);
            Assert.True(r.boosterHub.trayAnimation.IsInShowPos());
            game.NoExceptions();
        }
    }

    [Fact]
    public void AfterTenIdleSecondsTheBestGroupOfAColorGoalFlashes()
    {
        using (var game = new TestGame().Boot(4))
        {
            Vector3 red = game.R.lvTuts.tilesToLift[0].transform.position;
            game.Host.TapAt(red.x, red.y);
            game.Host.Wait(2.5f);
            game.Tap("GlobalCanvas/Dialogs/LevelTutorials/Panel/ContinueButton");
            // Eight seconds after Continue no shell may be tinted yet. The hint is then polled
            // every 0.05 s for up to 80 polls (4 s), which spans the ten-second idle mark.
            game.Host.Wait(8f);
            // A shell counts as flashing when its child renderer named sprite has any colour other
            // than plain white.
            System.Func<bool> flashing = () => TileUtil.AllMatchables().Any(t => t.transform.Find("sprite").GetComponent<SpriteRenderer>().color != Color.white);
            Assert.False(flashing());
            bool seen = false;
            for (int i = 0; i < 80 && !seen; i++) { game.Host.Wait(0.05f); seen = flashing(); }
            Assert.True(seen);
            game.NoExceptions();
        }
    }
}
