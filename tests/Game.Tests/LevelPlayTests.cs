/*
 * Plays level 1 through taps on a booted TestGame. TapGroupOf and PlayUntilOver find groups with
 * AllMatchingMatchables and tap them, waiting 2.5 s each time so the board settles, and
 * FinishTutorial gets past the first level's tutorial. After a seeded Random, the tests assert
 * moves, goals, score, lives, coins, saved high scores, star thresholds, neighbour counting and
 * the bounce of fallen shells.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level: taps clear groups, moves and goals count down, the level is won or lost.
public class LevelPlayTests
{
    // taps a group of at least min shells of that goal type and lets the board settle
    static int TapGroupOf(TestGame game, GoalType type, int min = 2)
    {
        // TapGroupOf picks the first shell of that goal type whose group reaches min.
        Matchable m = TileUtil.AllMatchables()
            .Where(t => t.goal.goalType == type)
            .FirstOrDefault(t => t.AllMatchingMatchables().Count >= min);
        Assert.True(m != null, "no group of " + type.GoalName);
        // The size is read before the tap, because those shells are destroyed by it.
        int size = m.AllMatchingMatchables().Count;
        game.Host.TapAt(m.transform.position.x, m.transform.position.y);
        game.Host.Wait(2.5f);
        return size;
    }

    // plays groups of the goals' colors (of 4 at the most first: bigger ones make fish), else any group, until the level is over
    static void PlayUntilOver(TestGame game, bool forGoals = true)
    {
        var r = game.R;
        // The loop stops when the level ends or when moves run out.
        while (r.winLose.LevelIsInPlay() && r.movesMG.movesRemaining > 0)
        {
            var goals = r.goalMG.goalItems.Where(g => g.numLeft > 0).Select(g => g.goalType).ToList();
            // Sizes are capped at 4 before sorting, so every group of 4 or more ties;
            // OrderByDescending is stable, so tied groups keep board order. For example, groups of
            // 2, 5, 4 and 3 sort to 5, 4, 3, 2.
            var groups = TileUtil.AllMatchables().Where(t => t.AllMatchingMatchables().Count >= 2)
                .OrderByDescending(t => Mathf.Min(4, t.AllMatchingMatchables().Count)).ToList();
            // With forGoals false, groups that feed no goal are preferred, so moves run out before
            // a win. If there is no preferred group, the first group is used; First throws when no
            // group is left at all.
            Matchable m = groups.FirstOrDefault(t => goals.Contains(t.goal.goalType) == forGoals) ?? groups.First();
            game.Host.TapAt(m.transform.position.x, m.transform.position.y);
            game.Host.Wait(2.5f);
        }
    }

    static void FinishTutorial(TestGame game)
    {
        // The level 1 tutorial waits for a red group to be tapped.
        TapGroupOf(game, game.R.goalTypes.Red);
        game.Tap("GlobalCanvas/Dialogs/LevelTutorials/Panel/ContinueButton");
        game.Host.Wait(1f);
    }

    [Fact]
    public void ATapClearsAGroupAndCountsTheMoveGoalAndScore()
    {
        using (var game = new TestGame().Boot(4))
        {
            UnityEngine.Random.InitState(1);
            FinishTutorial(game);
            int moves = game.R.movesMG.movesRemaining, blueLeft = game.R.goalMG.goalItems[0].numLeft, score = game.R.score.currentScore;
            int cleared = TapGroupOf(game, game.R.goalTypes.Blue);
            Assert.Equal(moves - 1, game.R.movesMG.movesRemaining);
            Assert.Equal(blueLeft - cleared, game.R.goalMG.goalItems[0].numLeft);
            // The score rises by exactly ScoreUtil.ScoreForCollected for the shells cleared.
            Assert.Equal(score + ScoreUtil.ScoreForCollected(cleared), game.R.score.currentScore);
            // A full 7×7 board holds 49 shells.
            Assert.Equal(49, TileUtil.AllMatchables().Count);   // the columns refilled

            // A lone shell tapped clears nothing and spends no move.
            Matchable lone = TileUtil.AllMatchables().First(t => t.AllMatchingMatchables().Count == 1);
            game.Host.TapAt(lone.transform.position.x, lone.transform.position.y);
            game.Host.Wait(1f);
            Assert.Equal(moves - 1, game.R.movesMG.movesRemaining);
            game.NoExceptions();
        }
    }

    [Fact]
    public void WinningSavesTheHighScoreAndTheCompleteDialogLeadsToLevelTwo()
    {
        using (var game = new TestGame().Boot(4))
        {
            UnityEngine.Random.InitState(2);
            FinishTutorial(game);
            Assert.Equal("4", game.Text("GlobalCanvas/CurrencyTray/Lives/Icon/LivesText"));   // a life spent on the first move
            PlayUntilOver(game);
            game.Host.Wait(15f);    // the win sequence: blast text, fish blast, the mermaid's swim

            var r = game.R;
            Assert.Equal(5, r.livesMG.livesLeft);     // and earned back on the win
            Assert.Equal("Full", game.Text("GlobalCanvas/CurrencyTray/Lives/TimeText"));
            Assert.True(r.levelCompleteDialog.gameObject.activeSelf);
            Assert.Equal(r.score.currentScore.ToString(), r.levelCompleteDialog.scoreText.text);
            // Entry 1 of the saved array holds the score just won on level 1.
            Assert.Equal(r.score.currentScore, new GameObject("SaveLoad").AddComponent<SaveLoad>().LoadIntArray("MFhsRcd")[1]);
            Assert.True(r.score.CalculateStarsEarnedForLevel(1) >= 1);

            game.Tap("GlobalCanvas/Dialogs/LevelCompleteDialog/Panel/ContinueButton");
            game.Host.Wait(1f);
            // Continue loads level 2.
            Assert.Equal(2, r.levelLoader.CurrentLevelNumber);
            game.NoExceptions();

            game.Restart();     // the progress is kept: the map shows level 2 next
            Assert.True(game.R.mapGO.activeSelf);
            Assert.Equal("2", game.R.nextLevelButton.numberText.text);
        }
    }

    [Fact]
    public void OutOfMovesContinueBuysFiveForCoinsAndQuitLeadsToTheFailDialog()
    {
        using (var game = new TestGame().Boot(4))
        {
            // Playing away from the goals runs out of moves and opens the Continue dialog.
            UnityEngine.Random.InitState(3);
            var r = game.R;
            FinishTutorial(game);
            PlayUntilOver(game, false);
            game.Host.Wait(1f);
            Assert.NotNull(Object.FindObjectOfType<ContinueDialog>());

            game.Tap("GlobalCanvas/Dialogs/ContinueDialog(Clone)/Panel/ContinueButton");
            game.Host.Wait(1f);
            // Continue adds five moves for coins.
            Assert.Equal(5, r.movesMG.movesRemaining);
            Assert.Equal(30, r.currencyManager.HardCurrencyCount);

            PlayUntilOver(game, false);
            game.Host.Wait(1f);
            game.Tap("GlobalCanvas/Dialogs/ContinueDialog(Clone)/Panel/QuitButton");
            game.Host.Wait(1.5f);
            Assert.True(r.levelFailDialog.gameObject.activeSelf);
            game.Tap("GlobalCanvas/Dialogs/LevelFailDialog/Panel/PlayButton");
            game.Host.Wait(1f);
            // Replaying from the fail dialog restarts level 1 with its full move count.
            Assert.Equal(r.levelLoader.CurrentLevelMovesCount(), r.movesMG.movesRemaining);
            Assert.Equal(1, r.levelLoader.CurrentLevelNumber);
            game.NoExceptions();

            game.Restart();     // coins and the life spent are kept
            Assert.Equal(30, game.R.currencyManager.HardCurrencyCount);
            Assert.Equal(4, game.R.livesMG.livesLeft);
        }
    }

    // a side with no shell (the board's edge) does not repeat the shell found on the side before it
    [Fact]
    public void AShellCountsEachMatchingNeighbourOnce()
    {
        using (var game = new TestGame().Boot(4))
        {
            UnityEngine.Random.InitState(1);
            FinishTutorial(game);
            // Each neighbour returned must be distinct.
            Assert.All(TileUtil.AllMatchables(), m => Assert.Equal(m.MatchingNeighbors().Distinct().Count(), m.MatchingNeighbors().Count));
            game.NoExceptions();
        }
    }

    [Fact]
    public void StarsFollowTheThresholdsOfTheLevel()
    {
        using (var game = new TestGame().Boot())
        {
            Score score = game.R.score;
            // The three-star threshold comes from the level's list, while the two- and one-star
            // thresholds are computed.
            int three = score.pointsForThreeStarsList[5];
            int two = score.CalculatePointsForStars(5, 2), one = score.CalculatePointsForStars(5, 1);
            Assert.True(0 < one && one < two && two < three);
            // One point below each threshold gives one star fewer: one - 1 gives 0 stars and one
            // gives 1, up to three giving 3.
            Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, new[] { one - 1, one, two - 1, two, three - 1, three }.Select(p => score.CalculateStarsEarned(p, 5)));
        }
    }

    [Fact]
    public void AFallenShellBouncesUpAndBackDown()
    {
        using (var game = new TestGame().Boot(4))
        {
            UnityEngine.Random.InitState(1);
            FinishTutorial(game);
            Matchable m = TileUtil.AllMatchables().First(t => t.AllMatchingMatchables().Count >= 2);
            game.Host.TapAt(m.transform.position.x, m.transform.position.y);
            var last = new Dictionary<Matchable, float>();
            bool cameDown = false;
            // Sixty frames are watched after the tap, one frame per wait.
            for (int frame = 0; frame < 60; frame++)
            {
                game.Host.Wait(Host.FrameTime);
                foreach (Matchable tile in TileUtil.AllMatchables())
                {
                    // The first child's local y is the shell's offset from its place.
                    float y = tile.transform.GetChild(0).localPosition.y;
                    // A shell counts as coming down when it is above its place and lower than it
                    // was on the frame before.
                    cameDown |= last.TryGetValue(tile, out float before) && 0 < y && y < before;
                    last[tile] = y;
                }
            }
            Assert.True(cameDown, "no shell came down from its bounce");
            game.NoExceptions();
        }
    }
}
