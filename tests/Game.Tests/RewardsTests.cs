/*
 * Tests the map's reward features through their dialogs: the level-up chest, the star chest and
 * the daily prize wheel. OpenAndClaim serves both chests. It snapshots coins and every booster
 * count, opens the chest, reads the cards shown, claims, and checks the totals rose by exactly
 * those amounts. SpinAndStop serves the wheel tests and expects a tap on the wheel's button to
 * have just started a spin. Levels and stars are put into the save before Boot, so the map reads
 * them on start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The prize wheel, the level-up rewards and the star rewards.
public class RewardsTests
{
    /// <summary>
    /// The dialog root and the prize wheel panel, to which the tests append child names to build
    /// full paths.
    /// </summary>
    const string Dialogs = "GlobalCanvas/Dialogs/", Wheel = Dialogs + "PrizeWheelDialog(Clone)/Panel/";

    // opens the chest of a claim dialog, checks the three cards, claims and checks that coins and boosters rose by what they showed
    static void OpenAndClaim(TestGame game, string dialog)
    {
        var r = game.R;
        RewardsClaimDialog claim = game.Find(Dialogs + dialog + "(Clone)").GetComponent<RewardsClaimDialog>();
        // Each booster's count is copied into a dictionary before the claim, so each booster can
        // later be compared with its own earlier count.
        var before = r.boosts.AllBoosts().ToDictionary(b => b, b => b.Count);
        int coins = r.currencyManager.HardCurrencyCount;
        // The first tap opens the chest; two seconds later the button reads Claim and the cards
        // are shown.
        game.Tap(Dialogs + dialog + "(Clone)/Panel/ActionButton");
        game.Host.Wait(2f);
        Assert.Equal("Claim", claim.buttonText.text);
        // Card 0 must be the coin card. The other cards are read as boosters, with life cards left
        // out since they change no booster count.
        Assert.Equal(r.sprites.CurrencyIcon, claim.iconImages[0].sprite);
        int shownCoins = int.Parse(claim.prizeAmountTexts[0].text);
        Sprite[] shownBoosts = claim.iconImages.Skip(1).Select(i => i.sprite).Where(s => s != r.sprites.LivesIcon).ToArray();
        // The second tap claims; three seconds later the claim dialog must be gone.
        game.Tap(Dialogs + dialog + "(Clone)/Panel/ActionButton");
        game.Host.Wait(3f);
        Assert.Equal(coins + shownCoins, r.currencyManager.HardCurrencyCount);
        // Each booster card adds exactly one. For example, with 5 boosters before and two booster
        // cards shown, the total must become 7, and each of those boosters must be one above its
        // snapshot.
        Assert.Equal(before.Values.Sum() + shownBoosts.Length, r.boosts.AllBoosts().Sum(b => b.Count));
        Assert.All(shownBoosts, icon => Assert.Contains(r.boosts.AllBoosts(), b => b.Icon == icon && b.Count == before[b] + 1));
        Assert.Null(game.Host.Find(Dialogs + dialog + "(Clone)"));
    }

    [Fact]
    public void TenLevelsBeatenTheLevelUpChestGrantsWhatItsCardsShow()
    {
        // Ten saved high scores reach the first level-up reward, so the button reads Open.
        using (var game = new TestGame().WithLevelsBeaten(10).Boot())
        {
            var r = game.R;
            LvUpRewardsButton button = r.lvUpRewardsMG.lvUpRewardsButton;
            Assert.Equal("Open", button.levelText.text);
            // The star rewards info dialog queued at start is dismissed first. An arrow then
            // points at the level-up button; tapping the button must remove the arrow and leave
            // the button under MapUIGroup.
            game.Tap(Dialogs + "StarRewardsInfoDialog(Clone)/Panel/OkayButton");
            game.Host.Wait(2f);
            Assert.NotNull(button.GetComponentInChildren<ArrowForceButtonDialog>());
            game.Host.Tap(button.gameObject);
            game.Host.Wait(1f);
            Assert.Null(button.GetComponentInChildren<ArrowForceButtonDialog>());
            Assert.Equal(r.MapUIGroupT, button.transform.parent);
            OpenAndClaim(game, "LvRewardsClaimDialog");
            // After the claim, the next reward lies ten levels on (Level 20), and the saved last
            // rewarded level is 10.
            Assert.Equal("Level 20", button.levelText.text);
            Assert.Equal(10, r.saveLoad.LoadInt("lastLevelRewardedKey"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void TwentyStarsOpenTheStarChestAndTheCounterDropsByTwenty()
    {
        using (var game = new TestGame().WithLevelsBeaten(12))
        {
            // Stars are written to PlayerPrefs before Boot, so the star rewards manager reads 22
            // when it starts.
            PlayerPrefs.SetInt("starsEarnedKey", 22);
            var r = game.Boot().R;
            Assert.Equal("Open", r.starRewardsMG.starRewardsButton.countText.text);
            game.Tap("GlobalCanvas/MapUIGroup/StarRewardsButton");
            game.Host.Wait(1f);
            OpenAndClaim(game, "StarRewardsClaimDialog");
            // Claiming spends 20 stars: 22 - 20 leaves 2, which is both shown as 2/20 and saved.
            Assert.Equal("2/20", r.starRewardsMG.starRewardsButton.countText.text);
            Assert.Equal(2, PlayerPrefs.GetInt("starsEarnedKey"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void BeforeTheirLevelOrStarsTheRewardButtonsSayWhatIsLeft()
    {
        using (var game = new TestGame().WithLevelsBeaten(5))
        {
            // With 5 levels beaten and 7 stars, neither chest is ready, so each button opens the
            // info dialog instead of a claim.
            PlayerPrefs.SetInt("starsEarnedKey", 7);
            game.Boot();
            Assert.Equal("Level 10", game.R.lvUpRewardsMG.lvUpRewardsButton.levelText.text);
            game.Tap("GlobalCanvas/MapUIGroup/LvUpRewardsButton");
            game.Host.Wait(1f);
            Assert.Equal("Complete 4 more levels to open!", game.Text(Dialogs + "RewardsInfoDialog(Clone)/Panel/DescriptionText"));
            game.Tap(Dialogs + "RewardsInfoDialog(Clone)/Panel/CloseButton");
            game.Host.Wait(1f);
            Assert.Equal("7/20", game.R.starRewardsMG.starRewardsButton.countText.text);
            game.Tap("GlobalCanvas/MapUIGroup/StarRewardsButton");
            game.Host.Wait(1f);
            // The stars still needed are 20 - 7 = 13.
            Assert.Equal("Collect 13 more stars to open!", game.Text(Dialogs + "RewardsInfoDialog(Clone)/Panel/DescriptionText"));
            Assert.Null(game.Host.Find(Dialogs + "StarRewardsClaimDialog(Clone)"));
            game.NoExceptions();
        }
    }

    // from the wheel's button: spins up, Stop, and waits until the wheel rests on its prize
    static Rigidbody2D SpinAndStop(TestGame game)
    {
        // After two seconds the wheel must spin faster than 100 degrees per second, the unit of
        // Rigidbody2D.angularVelocity, and the button must offer Stop.
        Rigidbody2D wheel = game.Find(Wheel + "Wheel").GetComponent<Rigidbody2D>();
        game.Host.Wait(2f);
        Assert.Equal("Stop", game.Text(Wheel + "Button/ButtonText"));
        Assert.True(wheel.angularVelocity > 100f);
        game.Tap(Wheel + "Button");
        // After Stop, the label is polled every half second, up to 60 times (30 s), until it reads
        // Claim Prize!; the wheel must then be nearly at rest.
        for (int i = 0; i < 60 && game.Text(Wheel + "Button/ButtonText") != "Claim Prize!"; i++) game.Host.Wait(0.5f);
        Assert.True(wheel.angularVelocity < 3f);
        return wheel;
    }

    [Fact]
    public void TheWheelStopsOnAPrizeThatIsGrantedAndAVideoGivesOneMoreSpin()
    {
        using (var game = new TestGame().WithLevelsBeaten(3).Boot())
        {
            var r = game.R;
            int coins = r.currencyManager.HardCurrencyCount, boosts = r.boosts.AllBoosts().Sum(b => b.Count);
            // Seeding UnityEngine.Random makes any draws from it repeat from run to run.
            UnityEngine.Random.InitState(5);
            game.Tap("GlobalCanvas/MapUIGroup/PrizeWheelButton");
            float angle = SpinAndStop(game).transform.localEulerAngles.z;
            Sprite prize = game.Find(Wheel + "PrizeIconGroup/PrizeIcon").GetComponent<Image>().sprite;
            // The coin segment spans 45 degrees centred on 0. At 350 degrees the wheel pays 10
            // coins and no booster; at 30 degrees it pays one booster and coins stay the same.
            bool coinSegment = angle < 22.5f || angle >= 337.5f;
            Assert.Equal(coinSegment, prize == r.sprites.CurrencyIcon);
            Assert.Equal(coins + (coinSegment ? 10 : 0), r.currencyManager.HardCurrencyCount);
            Assert.Equal(boosts + (coinSegment ? 0 : 1), r.boosts.AllBoosts().Sum(b => b.Count));
            // Once the free spin is used, the wheel button no longer counts as refreshed.
            Assert.False(r.prizeWheelButton.Refreshed);

            // Claiming turns the button into the video offer; that gives one more spin, after
            // whose claim only Okay! is left.
            game.Tap(Wheel + "Button");
            game.Host.Wait(1f);
            Assert.Equal("Watch Video to \n Spin Again", game.Text(Wheel + "Button/ButtonText"));
            game.Tap(Wheel + "Button");
            SpinAndStop(game);
            game.Tap(Wheel + "Button");
            game.Host.Wait(1f);
            Assert.Equal("Okay!", game.Text(Wheel + "Button/ButtonText"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void ASpentWheelDoesNotSpinAgainUntilItRefreshesTheNextDay()
    {
        using (var game = new TestGame().WithLevelsBeaten(3))
        {
            // The last spin date is saved as now before Boot, so the wheel opens spent: the button
            // reads Okay!, the spent text shows and the wheel does not turn.
            new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveDateTime("prizeWheelLastSpinDate", DateTime.Now);
            game.Boot();
            game.Tap("GlobalCanvas/MapUIGroup/PrizeWheelButton");
            game.Host.Wait(3f);
            Assert.Equal("Okay!", game.Text(Wheel + "Button/ButtonText"));
            Assert.True(game.Find(Wheel + "SpentTextGroup").activeInHierarchy);
            Assert.Equal(0f, game.Find(Wheel + "Wheel").GetComponent<Rigidbody2D>().angularVelocity);
            game.Tap(Wheel + "Button");
            game.Host.Wait(2f);

            // Moving the saved date back to yesterday lets the wheel spin the next time it opens,
            // with no restart.
            game.R.saveLoad.SaveDateTime("prizeWheelLastSpinDate", DateTime.Today.AddDays(-1));
            game.Tap("GlobalCanvas/MapUIGroup/PrizeWheelButton");
            SpinAndStop(game);
            game.NoExceptions();
        }
    }
}
