/*
 * Makes single moves in the first level that holds each special tile and checks the tile's effect
 * through goal counts, tile names, positions and object counts. Level(n) boots a player with n - 1
 * levels beaten, loads level n directly and closes its tutorial. Cell turns a layout column and
 * row into a world position, and TapCell taps there, then waits for the board to settle. Left
 * reads how many of a goal type are still to collect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The special tiles, each in the first level that holds it: the tile reacts to the moves as its code says.
public class SpecialTileTests
{
    // the level loaded as the map's start dialog loads it, for a player who beat the ones before;
    // its tutorial (it is the first level of its kind) closed
    static TestGame Level(int n)
    {
        var game = new TestGame().WithLevelsBeaten(n - 1).Boot();
        game.CloseDialogs();
        // Seeding UnityEngine.Random with the level number makes its draws repeat in each run,
        // which the fixed cells and counts asserted below rely on.
        Random.InitState(n);
        // The level is loaded and the level view shown without the start dialog. Four seconds lets
        // the tutorial come up before its Continue is tapped.
        game.R.levelLoader.LoadLevel(n);
        game.R.sceneMG.ShowLevels();
        game.Host.Wait(4f);
        game.Tap("GlobalCanvas/Dialogs/LevelTutorials/Panel/ContinueButton");
        game.Host.Wait(1f);
        return game;
    }

    // the world position of a cell of the level's layout (Levels/LevelNNN.txt)
    static Vector3 Cell(TestGame game, int column, int row)
    {
        Transform level = game.R.levelLoader.currentLevelGO.transform;
        // x comes from the column's child under BasicTiles. y counts down one unit per row from
        // four above the level's origin, so row 0 lies at level y + 4 and row 5 at level y - 1.
        return new Vector3(level.Find("BasicTiles").GetChild(column).position.x, level.position.y + 4 - row);
    }

    static GameObject TileAt(TestGame game, int column, int row) { return TileUtil.FirstSolidTileAt(Cell(game, column, row)); }

    /// <summary>
    /// The default three seconds covers one match and the refill; tests whose effects chain pass
    /// longer waits.
    /// </summary>
    static void TapCell(TestGame game, int column, int row, float wait = 3f)
    {
        Vector3 p = Cell(game, column, row);
        game.Host.TapAt(p.x, p.y);
        game.Host.Wait(wait);
    }

    static int Left(TestGame game, GoalType type) { return game.R.goalMG.NumberLeft(type); }

    [Fact]
    public void AMermaidIsCollectedWhenTheShellsUnderHerClear()
    {
        using (var game = Level(6))
        {
            var t = game.R.goalTypes;
            // The clear at (1,5) collects every Mermaid2 but leaves one Mermaid4; the tap at (5,5)
            // frees her and ends all goals.
            TapCell(game, 1, 5, 8f);
            Assert.Equal(0, Left(game, t.Mermaid2));
            Assert.Equal(1, Left(game, t.Mermaid4));
            TapCell(game, 5, 5, 8f);
            Assert.Equal(0, game.R.goalMG.TotalGoalsRemaining());
            game.NoExceptions();
        }
    }

    [Fact]
    public void AMatchBesideBarnaclesBreaksThemOrTakesOneOfTheirCounters()
    {
        using (var game = Level(23))
        {
            var sprite = TileAt(game, 2, 1).transform.Find("sprite").GetComponent<SpriteRenderer>();
            // The barnacle at (2,1) starts with two counters. The match beside it at (3,1) takes
            // one, switching its sprite to the one-counter image, and the level's 35 barnacle
            // goals drop to 33.
            Assert.Equal(game.R.sprites.BarnacleCounter2, sprite.sprite);
            TapCell(game, 3, 1);
            Assert.Equal(game.R.sprites.BarnacleCounter1, sprite.sprite);
            Assert.Equal(33, Left(game, game.R.goalTypes.Barnacle));
            game.NoExceptions();
        }
    }

    [Fact]
    public void ABubblePopsWhenTheShellUnderItMatches()
    {
        using (var game = Level(16))
        {
            TapCell(game, 0, 0);
            // After the match at (0,0), 23 bubble goals must remain.
            Assert.Equal(23, Left(game, game.R.goalTypes.Bubble));
            game.NoExceptions();
        }
    }

    [Fact]
    public void ATrappedShellStaysUntilAMatchOfItsColourBesideTheTrapFreesIt()
    {
        using (var game = Level(31))
        {
            GameObject trapped = TileUtil.MatchableAt(Cell(game, 1, 5)).gameObject;
            TapCell(game, 1, 6);
            // Tapping (1,6) below the trapped shell must not move it (y equal to two decimals),
            // and 14 traps stay. A match at (0,5) beside it frees it: traps drop to 13 and the
            // shell falls one row to (1,6).
            Assert.Equal(Cell(game, 1, 5).y, trapped.transform.position.y, 2);
            Assert.Equal(14, Left(game, game.R.goalTypes.Trap));
            TapCell(game, 0, 5);
            Assert.Equal(13, Left(game, game.R.goalTypes.Trap));
            Assert.Equal(Cell(game, 1, 6).y, trapped.transform.position.y, 2);
            game.NoExceptions();
        }
    }

    [Fact]
    public void SeaweedGrowsAfterAMoveThatClearsNone()
    {
        using (var game = Level(46))
        {
            Assert.Equal(3, Object.FindObjectsOfType<Seaweed>().Length);
            TapCell(game, 0, 0);
            // The move at (0,0) clears no seaweed, so the Seaweed objects grow from 3 to 4.
            Assert.Equal(4, Object.FindObjectsOfType<Seaweed>().Length);
            game.NoExceptions();
        }
    }

    [Fact]
    public void ABombShellAtZeroFailsTheLevel()
    {
        using (var game = Level(76))
        {
            var r = game.R;
            for (int move = 0; move < 10; move++)
            {
                Assert.True(r.winLose.LevelIsInPlay());
                // Each of the ten moves taps a group of two to four tiles that holds no
                // Countdownable, so no bomb shell is cleared and no fish is made. After the tenth
                // move the level must have ended on the continue dialog's countdown inset.
                Matchable m = TileUtil.AllMatchables().First(t => t.AllMatchingMatchables().Count > 1 && t.AllMatchingMatchables().Count < 5
                    && t.AllMatchingMatchables().All(o => !(o.matchType is Countdownable)));
                game.Host.TapAt(m.transform.position.x, m.transform.position.y);
                game.Host.Wait(2.5f);
            }
            Assert.False(r.winLose.LevelIsInPlay());
            Assert.True(game.Find("GlobalCanvas/Dialogs/ContinueDialog(Clone)/Panel/CountdownInset").activeSelf);
            game.NoExceptions();
        }
    }

    [Fact]
    public void AnUrchinBreaksOnlyUnderAFish()
    {
        using (var game = Level(91))
        {
            TapCell(game, 6, 4);    // five beside an urchin make a swordfish
            // The match that makes the swordfish leaves the urchins at 12; its sweep breaks the
            // two at the row's ends, leaving 10.
            Assert.Equal(12, Left(game, game.R.goalTypes.Urchin));
            TapCell(game, 6, 6, 4f);    // it sweeps its row, with an urchin at each end
            Assert.Equal(10, Left(game, game.R.goalTypes.Urchin));
            game.NoExceptions();
        }
    }

    [Fact]
    public void AnOpenedTeapotLeavesARandomTileAfterTheMove()
    {
        using (var game = Level(121))
        {
            TapCell(game, 3, 1, 0.3f);     // three yellows, beside a yellow teapot
            // The 0.3 s wait catches the PlaceholderSpawner left in the teapot's place at (4,1)
            // mid-move; Single requires there to be exactly one.
            GameObject gift = game.R.levelLoader.currentLevelGO.GetComponentsInChildren<PlaceholderSpawner>().Single().gameObject;
            Assert.Equal(Cell(game, 4, 1).y, gift.transform.position.y, 2);
            game.Host.Wait(3f);
            // Unity's overloaded == treats a destroyed object as null, so the spawner must be
            // gone, with a goal tile in its cell instead.
            Assert.True(gift == null);
            Assert.NotNull(TileAt(game, 4, 1).GetComponent<GoalTile>());
            Assert.Equal(10, Left(game, game.R.goalTypes.Teapot));
            game.NoExceptions();
        }
    }

    [Fact]
    public void PrismaticShellsChangeColourEveryMove()
    {
        using (var game = Level(136))
        {
            // Each prismatic shell's colour is recorded before the move; after one tap every one
            // of them must differ from its record.
            var prisms = Object.FindObjectsOfType<Prismatic>().ToDictionary(p => p, p => p.GetComponent<Colorable>().color);
            TapCell(game, 0, 0);
            Assert.All(prisms, p => Assert.NotEqual(p.Value, p.Key.GetComponent<Colorable>().color));
            game.NoExceptions();
        }
    }

    [Fact]
    public void NestsHatchBabyFishAndOystersReleasePearlsForMatchesBesideThem()
    {
        using (var game = Level(166))
        {
            // Two levels are booted in turn, each game disposed before the next one boots: the
            // match at (1,1) in level 166 leaves 18 baby fish, and the one at (8,2) in level 341
            // leaves 49 pearls.
            TapCell(game, 1, 1, 5f);
            Assert.Equal(18, Left(game, game.R.goalTypes.BabyFish));
        }
        using (var game = Level(341))
        {
            TapCell(game, 8, 2, 5f);
            Assert.Equal(49, Left(game, game.R.goalTypes.Pearl));
            game.NoExceptions();
        }
    }

    [Fact]
    public void SandDollarsMergeQuartersIntoAHalfAndHalvesIntoAWholeOneThatIsCollected()
    {
        using (var game = Level(181))
        {
            TapCell(game, 1, 1);
            // The match at (1,1) merges quarters into a half named TileSandDollarHalf, with 6 sand
            // dollars left; the match at (7,1) completes a whole one, which is collected, leaving
            // 5.
            Assert.Equal("TileSandDollarHalf", TileAt(game, 1, 1).name);
            Assert.Equal(6, Left(game, game.R.goalTypes.SandDollar));
            TapCell(game, 7, 1, 4f);
            Assert.Equal(5, Left(game, game.R.goalTypes.SandDollar));
            game.NoExceptions();
        }
    }

    [Fact]
    public void APortalMovesTheTileLeavingItsColumnIntoAnother()
    {
        using (var game = Level(301))
        {
            Transform leaving = TileAt(game, 2, 6).transform;
            TapCell(game, 3, 3);
            // After the match at (3,3), the tile from (2,6) must sit under column 3's base
            // transform at row 1.
            Assert.Same(game.R.levelLoader.baseT.GetChild(3), leaving.parent);
            Assert.Equal(Cell(game, 3, 1).y, leaving.position.y, 2);
            game.NoExceptions();
        }
    }

    // column 6's portal-in one row up, on row 3: rows 4 to 6 under it have no portal-out to feed them
    [Fact]
    public void TheCellsUnderAPortalInWithNoPortalOutFillFromTheTileAbove()
    {
        using (var game = Level(301))
        {
            var level = (GameObject)Resources.Load("Levels/Level301");
            // The portal-in of column 6 is moved up one unit in the loaded prefab, and the level
            // is reloaded so that the layout change takes effect.
            level.transform.Find("Portals").GetChild(6).GetChild(0).localPosition = new Vector3(0f, 1f, 0f);
            game.R.levelLoader.LoadLevel(301);
            game.Host.Wait(2f);
            TapCell(game, 6, 3, 4f);    // the blues of rows 3 and 4
            // Column 6 must hold 7 tiles again, so its cleared cells were refilled from above with
            // no portal-out feeding them.
            Assert.Equal(7, game.R.levelLoader.baseT.GetChild(6).childCount);
            game.NoExceptions();
        }
    }

    [Fact]
    public void TheClamGunLaunchesThreeClamshellsAtEveryThirdMatchBesideIt()
    {
        using (var game = Level(421))
        {
            TapCell(game, 3, 4);
            TapCell(game, 5, 4);
            // Two matches beside the clam gun leave 8 clamshells; the third launches three more,
            // making 11.
            Assert.Equal(8, Object.FindObjectsOfType<GoalTile>().Count(g => g.name == "TileClamshell"));
            TapCell(game, 4, 5, 5f);
            Assert.Equal(11, Object.FindObjectsOfType<GoalTile>().Count(g => g.name == "TileClamshell"));
            game.NoExceptions();
        }
    }
}
