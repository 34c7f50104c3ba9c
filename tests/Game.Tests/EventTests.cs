/*
 * Runs the timed events end to end in a booted TestGame, with the static
 * GameSparksServer.ClockOffset shifted so the server's clock sits at a chosen time of a chosen
 * week. ServerClock sets that offset and must run before Boot or Restart reads the clock.
 * PiperSaved and BootPast30 then build a save past level 30, and WinLevel and DismissOthers move
 * the level and the map's other dialogs along with the same taps a player would make. Each test
 * asserts on dialog paths, PlayerPrefs keys and the managers reached through game.R, then checks
 * that no exceptions were raised. Dispose puts the offset back to zero.
 */
using System;
using System.Linq;
using GameSparks.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The timed events: Fish Piper, the spacer after it, the Starfish Tourney over the GameSparks stand-in.
public class EventTests : IDisposable
{
    /// <summary>
    /// Prefix of every dialog path; each test appends the dialog's "(Clone)" name and its panel
    /// child.
    /// </summary>
    const string Dialogs = "GlobalCanvas/Dialogs/";
    const string PiperButton = "GlobalCanvas/MapUIGroup/HudButtonsRight/FishPiperHudButton";
    const string TourneyButton = "GlobalCanvas/MapUIGroup/HudButtonsLeft/StarfishTourneyHudButton";

    // the server's clock weeks ahead of this one, the given time into that week
    static void ServerClock(int weeksAhead, TimeSpan intoWeek)
    {
        // One week is 604800 seconds.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), week = 7 * 24 * 3600;
        // The Unix epoch fell on a Thursday, so shifting by four days before taking the remainder
        // by a week gives the seconds since the last Monday 00:00 UTC. For example, now = 4 days +
        // 3 h past the epoch leaves a remainder of 3 h, so weekStart = now - 3 h.
        long weekStart = now - (now - 4 * 24 * 3600) % week;
        // The offset moves the server from now back to weekStart, then forward weeksAhead weeks
        // plus intoWeek. ServerClock(0, 7 days - 30 min) therefore reads half an hour before the
        // current week ends.
        GameSparksServer.ClockOffset = TimeSpan.FromSeconds(weekStart + weeksAhead * week - now) + intoWeek;
    }

    /// <summary>
    /// The offset is static and outlives the instance, so without this reset the next test would
    /// boot with this test's shifted clock.
    /// </summary>
    public void Dispose() { GameSparksServer.ClockOffset = TimeSpan.Zero; }

    // the Fish Piper as it saves itself: its end time and pipe level (the tourney kept out: its week ends in 30 minutes)
    static TestGame PiperSaved(DateTime end, int pipeLevel)
    {
        // The clock is moved before the TestGame exists, so the boot the caller runs next reads
        // the shifted time.
        ServerClock(0, TimeSpan.FromDays(7) - TimeSpan.FromMinutes(30));
        TestGame game = new TestGame().WithLevelsBeaten(30);
        // Writing the end time through SaveLoad, under the key the Piper reads, makes the boot
        // find a Piper already running; the game is returned unbooted so callers choose how to
        // Boot.
        new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveDateTime("fishPiperEndTimeKey", end);
        PlayerPrefs.SetInt("fishPiperLevelKey", pipeLevel);
        return game;
    }

    // a save past level 30 started with the server's clock at that time of a week, the other jobs' dialogs hidden
    static TestGame BootPast30(int weeksAhead, TimeSpan intoWeek)
    {
        ServerClock(weeksAhead, intoWeek);
        // BootPast30 hides the other dialogs right after boot, so the first tap of the test lands
        // on the event's own UI.
        TestGame game = new TestGame().WithLevelsBeaten(30).Boot(4);
        DismissOthers(game);
        return game;
    }

    // wins the level in play as its tiles do: three stars of score, then each goal collected
    static void WinLevel(TestGame game)
    {
        GlobalRefs r = game.R;
        // Exactly pointsForThreeStars is added, so the level ends on three stars.
        r.score.AddAndShowScore(r.score.pointsForThreeStars, Vector3.zero);
        // Goals are read from a copied list and each is collected until numLeft is zero, the last
        // collection completing the level.
        foreach (GoalItemType goal in r.goalMG.goalItems.ToList())
            while (goal.numLeft > 0) r.goalMG.GoalCollected(goal.goalType);
        // The level-complete dialog is given ten seconds to appear before Continue is tapped.
        game.Host.Wait(10);
        game.Tap(Dialogs + "LevelCompleteDialog/Panel/ContinueButton");
        game.Host.Wait(3);
    }

    // the dialogs of other jobs that the map shows (e.g. star rewards' info at a boot) hidden, as their buttons do
    static void DismissOthers(TestGame game)
    {
        // Kept as a Func so each pass searches again and catches dialogs opened as earlier ones
        // close; exiting dialogs and the two events' own dialogs are left for the tests.
        Func<DialogAnims[]> others = () => UnityEngine.Object.FindObjectsOfType<DialogAnims>()
            .Where(d => !d.Exiting && !d.name.StartsWith("FishPiper") && !d.name.StartsWith("Starfish")).ToArray();
        // At most five passes, so a dialog that keeps reopening ends the loop instead of hanging
        // the test; the loop stops early once none remain.
        for (int i = 0; i < 5 && others().Length > 0; i++)
        {
            foreach (DialogAnims d in others()) d.Hide();
            game.Host.Wait(1);
        }
    }



    [Fact]
    public void FishPiperStartsAndANewLevelRaisesItsPipe()
    {
        // Half an hour before the week ends.
        using (var game = BootPast30(0, TimeSpan.FromDays(7) - TimeSpan.FromMinutes(30)))
        {
            game.Tap(PiperButton);
            game.Host.Wait(1);
            // Before any level is won, the progress slider reads 0.
            Assert.Equal(0f, game.Find(Dialogs + "FishPiperInfoDialog(Clone)/Panel/ProgressSlider").GetComponent<Slider>().value);
            game.Tap(Dialogs + "FishPiperInfoDialog(Clone)/Panel/OkayButton");

            // Level 31 is the first level past the 30 beaten.
            game.PlayLevel(31);
            WinLevel(game);

            Assert.Equal(1, game.R.fishPiperMG.fishPiperPipeLevel);
            Assert.Equal(1, PlayerPrefs.GetInt("fishPiperLevelKey"));
            // The slider is a float, so it is compared to three decimal places after the pipe
            // rises to level 1.
            Assert.Equal(0.15f, game.Find(Dialogs + "FishPiperInfoDialog(Clone)/Panel/ProgressSlider").GetComponent<Slider>().value, 3);
            game.NoExceptions();
        }
    }

    [Fact]
    public void PipesPlaceTheirFishAndALossWarnsThenBreaksThem()
    {
        // The Piper ends a day from now with its pipe at level 2.
        using (var game = PiperSaved(DateTime.Now.AddDays(1), 2).Boot())
        {
            DismissOthers(game);
            game.Tap(Dialogs + "FishPiperInfoDialog(Clone)/Panel/OkayButton");
            DismissOthers(game);
            // A fixed seed makes level 31's board, and so the counts of fish the pipes place on
            // it, the same on every run.
            UnityEngine.Random.InitState(1);
            game.PlayLevel(31);
            var fish = TileUtil.AllFishTiles();
            Assert.Equal(2, fish.Count(f => f.swordfish));
            Assert.Equal(2, fish.Count(f => f.puffer));

            // With one move left, the next move used runs out of moves and opens the Continue
            // dialog.
            game.R.movesMG.SetMovesRemaining(1); // the last move
            game.R.movesMG.UserMadeAMove();
            game.Host.Wait(3);
            // The first Quit only shows the pipe warning and leaves the pipe at level 2.
            game.Tap(Dialogs + "ContinueDialog(Clone)/Panel/QuitButton");
            Assert.True(game.Shown(Dialogs + "ContinueDialog(Clone)/Panel/InsetPipeWarning"));
            Assert.Equal(2, game.R.fishPiperMG.fishPiperPipeLevel);
            // The second Quit confirms, so the pipe level drops to 0 both in memory and in
            // PlayerPrefs.
            game.Tap(Dialogs + "ContinueDialog(Clone)/Panel/QuitButton");
            Assert.Equal(0, game.R.fishPiperMG.fishPiperPipeLevel);
            Assert.Equal(0, PlayerPrefs.GetInt("fishPiperLevelKey"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void FishPiperEndRemovesItsButtonAndStartsTheSpacer()
    {
        // The Piper ends 20 seconds after boot; the 22-second wait leaves two seconds of margin
        // past that end.
        using (var game = PiperSaved(DateTime.Now.AddSeconds(20), 1).Boot())
        {
            Assert.True(game.Shown(PiperButton));
            game.Host.Wait(22);
            Assert.False(game.Shown(PiperButton));
            // Once the Piper ends, the spacer runs in its place.
            Assert.True(game.R.SpacerNonEventMG.IsRunning());
            game.NoExceptions();
        }
    }

    [Fact]
    public void TourneyNamesThePlayerPostsItsStarsAndListsIt()
    {
        // One week ahead, two days into that week, the tourney is running and asks for a name
        // first.
        using (var game = BootPast30(1, TimeSpan.FromDays(2)))
        {
            string name = Dialogs + "StarfishTourneyNameDialog(Clone)/Panel/";
            // Submitting the empty name field is refused with the instruction text.
            game.Tap(name + "SubmitButton");
            Assert.Equal("Please enter a longer name.", game.Text(name + "InstructionsText"));
            game.Host.Type(game.Find(name + "NameInput"), "Nemo");
            game.Tap(name + "SubmitButton");
            game.Host.Wait(2);
            // The name accepted by the tourney is also shown in the sidebar.
            Assert.Equal("Nemo", game.Text("GlobalCanvas/Sidebar/PlayerNameSupport/PlayerName"));
            game.Tap(Dialogs + "StarfishTourneyInfoDialog(Clone)/Panel/OkayButton");
            game.Host.Wait(1);

            game.PlayLevel(31);
            WinLevel(game);
            DismissOthers(game);
            // The tourney button opens the leaderboard, whose player row holds rank, name and
            // score.
            game.Tap(TourneyButton);
            game.Host.Wait(1);
            string row = Dialogs + "StarfishTourneyDialog(Clone)/Panel/PlayerTourneyLeaderboardRow/";
            Assert.Equal("1", game.Text(row + "RankText"));
            Assert.Equal("Nemo", game.Text(row + "NameText"));
            // The three stars of the win are posted as the player's score.
            Assert.Equal("3", game.Text(row + "ScoreText"));
            game.NoExceptions();
        }
    }

    // a new start of the game a week on (the server's state is only what its file carried over): the ended tourney's dialog
    static string RestartAWeekOn(TestGame game)
    {
        // RestartAWeekOn is called after a boot at weeksAhead 2, so week 3 is one week later and
        // the tourney the save joined has ended.
        ServerClock(3, TimeSpan.FromDays(2));
        game.Restart(4);
        DismissOthers(game);
        string panel = Dialogs + "StarfishTourneyDialog(Clone)/Panel/";
        // After the restart, the ended tourney's dialog shows its complete status before anything
        // else is tapped.
        Assert.Equal("Tourney Complete.", game.Text(panel + "StatusText"));
        return panel;
    }

    [Fact]
    public void TourneyEndGrantsThePrizeOfTheRankAndStartsTheNext()
    {
        using (var game = BootPast30(2, TimeSpan.FromDays(2)))
        {
            // The time key is read before the restart, so the claim can be checked to move it
            // forward exactly one week of seconds.
            int timeKey = PlayerPrefs.GetInt("starfishTourneyTimeStampKey");
            int coins = game.R.currencyManager.HardCurrencyCount;
            string name = game.R.gameSparksHub.PlayerName;
            string panel = RestartAWeekOn(game);
            Assert.Equal("1", game.Text(panel + "PlayerTourneyLeaderboardRow/RankText"));
            Assert.Equal(name, game.Text(panel + "PlayerTourneyLeaderboardRow/NameText"));
            game.Tap(panel + "ClaimButton");
            game.Host.Wait(8);
            // Rank 1's prize is 250 hard currency.
            Assert.Equal(coins + 250, game.R.currencyManager.HardCurrencyCount);
            Assert.Equal(timeKey + 7 * 24 * 3600, PlayerPrefs.GetInt("starfishTourneyTimeStampKey"));
            // After the claim the next tourney has started, so its button shows again.
            Assert.True(game.Shown(TourneyButton));
            game.NoExceptions();
        }
    }

    [Fact]
    public void TourneyEndWithoutThePlayersScoreOffersNoClaim()
    {
        using (var game = BootPast30(2, TimeSpan.FromDays(2)))
        {
            int coins = game.R.currencyManager.HardCurrencyCount;
            // The group key is changed before the restart, so the restarted game reads a
            // leaderboard without the player's score.
            PlayerPrefs.SetInt("starfishTourneyGroupKey", 2);   // a group whose leaderboard holds no score of the player
            string panel = RestartAWeekOn(game);
            // With no score to claim for, the claim button reads "Okay".
            Assert.Equal("Okay", game.Text(panel + "ClaimButton/Text"));
            game.Tap(panel + "ClaimButton");
            game.Host.Wait(8);
            // Tapping it grants nothing.
            Assert.Equal(coins, game.R.currencyManager.HardCurrencyCount);
            game.NoExceptions();
        }
    }
}
