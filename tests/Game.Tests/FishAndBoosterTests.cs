/*
 * Tests fish tiles and boosters on one kind of save: levels beaten to 33, a chosen count written
 * under each booster key, a coin count, and a seeded Random so the boards repeat. Play and Level1
 * start a level, and Shell finds shells by column and row. TapFishClears is the shared check: it
 * snapshots every tile, taps a fish, and then asserts that exactly the predicate's shells are
 * gone, that the blue goal fell by the blues among them, and that columns and moves are unlocked.
 * The fish themselves are either formed from painted groups or placed straight with
 * ConvertToFishTile; the other tests use the tray toggles, the buy dialog and the pre-level
 * toggles.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Fish tiles formed from big groups and activated, the in-level boosters, buying boosters and the
// pre-level boosters, on a save past level 33 with boosters owned; levels start from their start dialog
// as the map opens it.
public class FishAndBoosterTests
{
    /// <summary>
    /// Path of the in-level booster tray; toggle names are appended to it.
    /// </summary>
    const string Tray = "Main Camera/Levels/LevelCanvas/BoosterTray/";

    /// <summary>
    /// The same count is written under each of the eight booster keys and coins under their own
    /// key, all before Boot, so the boot loads them. Random is seeded with 6 just before PlayLevel,
    /// so the board is the same on every run.
    /// </summary>
    static TestGame Play(int level, int boosters = 3, int coins = 500, params string[] preLevel)
    {
        var game = new TestGame().WithLevelsBeaten(33);
        var save = new GameObject("SaveLoad").AddComponent<SaveLoad>();
        foreach (string key in new[] { "MFplsfc", "MFplpfc", "MFplopc", "MFnwc", "MFsfsc", "MFsfuc", "MFopc", "MFrfc" }) save.SaveInt(key, boosters);
        save.SaveInt("xY03k000", coins);
        game.Boot();
        UnityEngine.Random.InitState(6);
        return game.PlayLevel(level, preLevel);
    }

    // level 1 with its tutorial done: the lifted pair tapped, then Continue
    static TestGame Level1(int boosters = 3, int coins = 500)
    {
        TestGame game = Play(1, boosters, coins);
        // Tapping the first lifted tile is the move the level 1 tutorial waits for before its
        // Continue button works.
        Vector3 lifted = game.R.lvTuts.tilesToLift[0].transform.position;
        game.Host.TapAt(lifted.x, lifted.y);
        game.Host.Wait(2);
        game.Tap("GlobalCanvas/Dialogs/LevelTutorials/Panel/ContinueButton");
        game.Host.Wait(1);
        return game;
    }

    // the shell in column x (-3…3) and row (0 the bottom row of level 1's 7×7 board)
    static GameObject Shell(TestGame game, int x, int row)
    {
        // Columns are world x itself; rows count up from baseT's y minus 2, so row 3 sits at
        // baseT.y + 1.
        return TileUtil.MatchableAt(new Vector3(x, game.R.levelLoader.baseT.position.y - 2 + row, 0f)).gameObject;
    }

    static int BlueLeft(TestGame game)
    {
        // First throws when the level has no blue goal.
        return game.R.goalMG.goalItems.First(g => g.goalType == game.R.goalTypes.Blue).numLeft;
    }

    // taps the fish at f: the shells in its shape are cleared (one of them made a blue goal shell, the
    // octopus's own colour aside) and no others, the blue goal drops by the blues among them, and the
    // columns lock while it acts and unlock after
    static void TapFishClears(TestGame game, Vector3 f, Func<GameObject, bool> inShape, bool oneBlue = true)
    {
        // The tiles are captured before the tap; Unity objects destroyed afterwards compare equal
        // to null, which is what the later asserts check.
        var shells = GameObject.FindGameObjectsWithTag("Tile");
        var cleared = shells.Where(inShape).ToList();
        var kept = shells.Except(cleared).ToList();
        // One shell in the shape is made blue so the goal count has something to drop by; the
        // octopus passes false because recolouring would take that shell out of its purple shape.
        if (oneBlue) cleared[0].GetComponent<Colorable>().SetNewMatchableColorAndGoalType(Colors.Blue);
        // Blues are counted by GameObject name before the tap.
        int blueBefore = BlueLeft(game), bluesInShape = cleared.Count(t => t.name == "TileBasicBlue");

        game.Host.TapAt(f.x, f.y);
        // The fish's column is already locked straight after the tap, before any time passes.
        Assert.True(game.R.tileLocking.ColumnLocked(LevelLoader.ColumnIndexOfWorldXPos(f.x)));
        game.Host.Wait(4);

        Assert.NotEmpty(cleared);
        // Every shell inside the shape must be destroyed, and every shell outside it must survive.
        Assert.All(cleared, t => Assert.True(t == null, "not cleared"));
        Assert.All(kept, t => Assert.True(t != null, "cleared out of shape"));
        // The blue goal must fall by exactly the number of blues cleared.
        Assert.Equal(bluesInShape, blueBefore - BlueLeft(game));
        Assert.Equal(0, game.R.tileLocking.ColumnsLockedCount());
        Assert.False(game.R.movesMG.MoveCurrentlyResolving);
        // The tapped fish must also be gone.
        Assert.Empty(GameObject.FindGameObjectsWithTag("FishTile"));
        game.NoExceptions();
    }

    /// <summary>
    /// Groups of 5, 7 and 9 shells form a swordfish, a puffer and an octopus.
    /// </summary>
    [Theory]
    [InlineData(5, typeof(Swordfish))]  // its row or column
    [InlineData(7, typeof(Puffer))]     // the 3×3 box around it
    [InlineData(9, typeof(Octopus))]    // every shell of its colour
    public void AGroupFormsItsFishAndTheTappedFishClearsItsShape(int groupSize, Type kind)
    {
        using (TestGame game = Level1())
        {
            // a purple group along the bottom rows, painted as the rainbow fish paints, gathers into its fish where tapped
            var cells = new[] { (0, 0), (-1, 0), (1, 0), (-2, 0), (2, 0), (-3, 0), (3, 0), (3, 1), (2, 1) };
            // The first five cells run outward along the bottom row from the centre, seven fill
            // that row, and nine add two cells of row 1 above its right end, so every size stays
            // one connected group.
            foreach (var (x, row) in cells.Take(groupSize)) Shell(game, x, row).GetComponent<Colorable>().SetNewMatchableColorAndGoalType(Colors.Purple);
            // The tap is on the group's first cell, (0, 0), where the fish forms.
            game.Host.TapAt(0f, Shell(game, 0, 0).transform.position.y);
            game.Host.Wait(2);

            // Single also asserts that exactly one fish formed.
            FishTile fish = GameObject.FindGameObjectsWithTag("FishTile").Single().GetComponent<FishTile>();
            Assert.NotNull(fish.GetComponent(kind));
            Vector3 f = fish.transform.position;
            // A swordfish clears the shells within half a unit of its column when vertical, else
            // of its row; a puffer clears the 3×3 box; an octopus clears every purple shell.
            if (fish.swordfish) TapFishClears(game, f, t => Mathf.Abs(fish.swordfish.isVertical ? t.transform.position.x - f.x : t.transform.position.y - f.y) < 0.5f);
            else if (fish.puffer) TapFishClears(game, f, t => Mathf.Abs(t.transform.position.x - f.x) < 1.5f && Mathf.Abs(t.transform.position.y - f.y) < 1.5f);
            else TapFishClears(game, f, t => t.GetComponent<Colorable>().color == Colors.Purple, false);
        }
    }

    [Fact]
    public void ASwordfishBesideAPufferClearsThreeRowsAndThreeColumns()
    {
        using (TestGame game = Level1())
        {
            // Column 0, row 3 is the centre of the 7×7 board.
            GameObject at = Shell(game, 0, 3);
            Vector3 f = at.transform.position;
            game.R.fishTileMG.ConvertToFishTile(game.R.boosts.SwordfishSideways, at, null);
            // With a puffer one column to the right, tapping the swordfish clears every shell
            // within 1.5 of its x or its y: three columns and three rows.
            game.R.fishTileMG.ConvertToFishTile(game.R.boosts.PreLevelPuffer, Shell(game, 1, 3), null);
            game.Host.Wait(1);
            TapFishClears(game, f, t => Mathf.Abs(t.transform.position.x - f.x) < 1.5f || Mathf.Abs(t.transform.position.y - f.y) < 1.5f);
        }
    }

    // the win blast with moves left but no shell left to turn into a fish: the fish on the board go off and the win goes on
    [Fact]
    public void AWinWithMovesLeftAndOnlyFishOnTheBoardActivatesThemAndShowsTheCompleteDialog()
    {
        using (TestGame game = Level1())
        {
            // Every shell on the board becomes a puffer, so no shell is left to turn into a fish.
            foreach (Matchable m in TileUtil.AllMatchables()) game.R.fishTileMG.ConvertToFishTile(game.R.boosts.PreLevelPuffer, m.gameObject, null);
            game.Host.Wait(1);
            // All goals are zeroed and the win is checked directly, with the level's moves still
            // left.
            foreach (GoalItemType goal in game.R.goalMG.goalItems) goal.numLeft = 0;
            game.R.winLose.CheckLevelComplete();
            // Twenty seconds lets every fish go off before the dialog is checked.
            game.Host.Wait(20);
            Assert.Empty(GameObject.FindGameObjectsWithTag("FishTile"));
            Assert.True(game.R.levelCompleteDialog.gameObject.activeSelf);
            game.NoExceptions();
        }
    }

    // the octopus of a combo, quit while it acts, locks no column of the level played next
    [Fact]
    public void AFishComboLeftByQuittingTheLevelLeavesNoColumnLockedInTheNextOne()
    {
        using (TestGame game = Play(96))
        {
            // The chosen shell has another shell one unit to its right, where the swordfish of the
            // combo goes.
            GameObject at = TileUtil.AllMatchables().First(m => TileUtil.MatchableAt(m.transform.position + Vector3.right)).gameObject;
            Vector3 f = at.transform.position;
            game.R.fishTileMG.ConvertToFishTile(game.R.boosts.PreLevelOctopus, at, Colors.Blue);
            game.R.fishTileMG.ConvertToFishTile(game.R.boosts.SwordfishSideways, TileUtil.MatchableAt(f + Vector3.right).gameObject, null);
            game.Host.Wait(1);
            game.Host.TapAt(f.x, f.y);
            // Half a second in, the combo is still acting when the level is quit.
            game.Host.Wait(0.5f);
            game.Tap("Main Camera/Levels/LevelCanvas/LevelHUD/OptionsButton");
            game.Tap("GlobalCanvas/OptionMenu/ExitLevelButton");
            game.Tap("GlobalCanvas/Dialogs/QuitLevelDialog(Clone)/Panel/QuitButton");
            game.Host.Wait(1.5f);
            // Play on the fail dialog starts the level again.
            game.Tap("GlobalCanvas/Dialogs/LevelFailDialog/Panel/PlayButton");
            game.Host.Wait(4);

            // A new swordfish is placed where the octopus stood; once it acts, no column should
            // stay locked from the quit combo.
            game.R.fishTileMG.ConvertToFishTile(game.R.boosts.SwordfishUpwards, TileUtil.MatchableAt(f).gameObject, null);
            game.Host.Wait(1);
            game.Host.TapAt(f.x, f.y);
            game.Host.Wait(4);
            Assert.Equal(0, game.R.tileLocking.ColumnsLockedCount());
            Assert.False(game.R.movesMG.MoveCurrentlyResolving);
            game.NoExceptions();
        }
    }

    /// <summary>
    /// Each booster is used on the centre shell (0, 3); the second and third values give a shell it
    /// should break, which is first painted the target's colour so the octopus's colour case
    /// reaches it too.
    /// </summary>
    [Theory]
    [InlineData("ToggleNarwhal", 0, 3)]       // the shell itself
    [InlineData("ToggleSwordSideway", -3, 3)] // its row
    [InlineData("ToggleSwordUpward", 0, 6)]   // its column
    [InlineData("ToggleOctopus", -3, 0)]      // every shell of its colour
    [InlineData("ToggleRainbow", 0, 3)]       // recoloured to the swatch's colour
    public void AnInLevelBoosterUsedOnAShellSpendsOneSavedAndTheMoveResolves(string toggle, int x, int row)
    {
        using (TestGame game = Level1())
        {
            BoosterToggle booster = game.Find(Tray + toggle).GetComponent<BoosterToggle>();
            GameObject target = Shell(game, 0, 3);
            ColorType colour = target.GetComponent<Colorable>().color;
            GameObject hit = Shell(game, x, row);
            hit.GetComponent<Colorable>().SetNewMatchableColorAndGoalType(colour);
            int moves = game.R.movesMG.movesRemaining;

            game.Tap(Tray + toggle);
            game.Host.TapAt(target.transform.position.x, target.transform.position.y);
            // A brush booster then asks for a colour: the first active swatch under the palette is
            // tapped, and its colour is found by matching the swatch's name to ColorName +
            // "Swatch".
            if (booster.brush)
            {
                GameObject swatch = game.R.paintPalette.transform.Cast<Transform>().First(s => s.gameObject.activeSelf).gameObject;
                game.Host.Tap(swatch);
                colour = Colors.SixColors.First(c => swatch.name == c.ColorName + "Swatch");
            }
            game.Host.Wait(10);

            // A brush recolours the target; the others must have destroyed the chosen shell.
            if (booster.brush) Assert.Equal(colour, target.GetComponent<Colorable>().color);
            else Assert.True(hit == null, "the booster did not break " + x + "," + row);
            // The owned count goes from 3 to 2 both in memory and under the booster's save key.
            Assert.Equal(2, booster.BoostType().Count);
            Assert.Equal(2, game.R.saveLoad.LoadInt(booster.BoostType().CountKey));
            // The toggle is switched off again after use.
            Assert.False(booster.toggle.isOn);
            // Using a booster does not spend a move.
            Assert.Equal(moves, game.R.movesMG.movesRemaining);
            Assert.False(game.R.movesMG.MoveCurrentlyResolving);
            game.NoExceptions();
        }
    }

    [Fact]
    public void OnTheNarwhalsUnlockLevelItsToggleShowsItsInstructionsAndTheBoosterWorks()
    {
        // Seven levels beaten makes level 8 the next level; the narwhal count is written before
        // Boot so the boot loads it.
        var game = new TestGame().WithLevelsBeaten(7);
        new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveInt("MFnwc", 3);    // the three the win of level 7 gave
        using (game.Boot().PlayLevel(8))
        {
            game.Tap(Tray + "ToggleNarwhal");
            Assert.True(game.R.boosterInstructions.CurrentlyShowing());
            // The instructions shown are the first entry of the narwhal's Instructions.
            Assert.Equal(game.R.boosts.Narwhal.Instructions[0], game.Text("Main Camera/Levels/LevelCanvas/BoosterInstructions/InstructionsGroup/Instructions"));
            // The first Tile-tagged object that has a Matchable is used as the target.
            GameObject shell = GameObject.FindGameObjectsWithTag("Tile").First(t => t.GetComponent<Matchable>());
            game.Host.TapAt(shell.transform.position.x, shell.transform.position.y);
            game.Host.Wait(10);
            Assert.True(shell == null, "the narwhal did not break the shell");
            Assert.Equal(2, game.R.boosts.Narwhal.Count);
            game.NoExceptions();
        }
    }

    // one booster makes one swordfish: the half that the first fish leaves on the bottom row's shell does not count
    [Fact]
    public void TheUpwardSwordfishBoosterCountsOnceForTheSwordfishGoal()
    {
        using (TestGame game = Play(96))
        {
            GoalItemType swordfish = game.R.goalMG.goalItems.Single(g => g.goalType == game.R.goalTypes.Swordfish);
            // The lowest shell, leftmost among the lowest, whose name starts with "TileBasic" is
            // the target.
            Matchable shell = TileUtil.AllMatchables().OrderBy(m => m.transform.position.y).ThenBy(m => m.transform.position.x).First(m => m.name.StartsWith("TileBasic"));
            game.Tap(Tray + "ToggleSwordUpward");
            game.Host.TapAt(shell.transform.position.x, shell.transform.position.y);
            game.Host.Wait(6);
            // numLeft is compared with a fixed value, so counting the booster's swordfish twice
            // would show as one less.
            Assert.Equal(5, swordfish.numLeft);
            game.NoExceptions();
        }
    }

    [Fact]
    public void AtZeroBuyingThreeSpendsTheCostAndWithTooFewCoinsTheShopOpens()
    {
        // No boosters owned and coins of the narwhal's cost plus 10.
        using (TestGame game = Level1(0, Costs.narwhalCost + 10))
        {
            BoosterToggle narwhal = game.Find(Tray + "ToggleNarwhal").GetComponent<BoosterToggle>();
            game.Tap(Tray + "ToggleNarwhal");
            // Buying spends exactly the cost, leaving 10, saves three narwhals, switches the
            // toggle on, and closes the dialog.
            game.Tap("GlobalCanvas/Dialogs/BuyBoostDialog(Clone)/Panel/BuyButton");
            game.Host.Wait(1);
            Assert.Equal(10, game.R.currencyManager.HardCurrencyCount);
            Assert.Equal(3, game.R.saveLoad.LoadInt("MFnwc"));
            Assert.True(narwhal.toggle.isOn);
            Assert.Null(game.Host.Find("GlobalCanvas/Dialogs/BuyBoostDialog(Clone)"));

            // The narwhal is switched off; the sideways swordfish then costs more than the 10
            // coins left, so Buy opens the shop and spends nothing.
            game.Tap(Tray + "ToggleNarwhal");
            game.Tap(Tray + "ToggleSwordSideway");
            game.Tap("GlobalCanvas/Dialogs/BuyBoostDialog(Clone)/Panel/BuyButton");
            game.Host.Wait(1);
            Assert.Equal(10, game.R.currencyManager.HardCurrencyCount);
            Assert.Equal(0, game.R.boosts.SwordfishSideways.Count);
            Assert.True(UnityEngine.Object.FindObjectOfType<ShopDialog>() != null, "the shop was not opened");
            game.NoExceptions();
        }
    }

    [Fact]
    public void PreLevelBoostersChosenOnTheStartDialogAreOnTheBoardAfterPlay()
    {
        // The three pre-level toggles are chosen on the start dialog before Play.
        using (TestGame game = Play(6, 3, 500, "ToggleSwordfish", "TogglePuffer", "ToggleOctopus"))
        {
            var fish = GameObject.FindGameObjectsWithTag("FishTile").Select(f => f.GetComponent<FishTile>()).ToList();
            Assert.Single(fish, f => f.swordfish);
            Assert.Single(fish, f => f.puffer);
            Assert.Single(fish, f => f.octopus);
            // Each of the three pre-level keys goes from 3 to 2.
            foreach (string key in new[] { "MFplsfc", "MFplpfc", "MFplopc" }) Assert.Equal(2, game.R.saveLoad.LoadInt(key));
            game.NoExceptions();
        }
    }
}
