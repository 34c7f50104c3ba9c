/*
 * Saved writes lives and coins into the save before boot. The tests then tap paths through the
 * currency tray, the lives dialog, the shop and the sale dialogs, wait game time, and check both
 * the texts shown and the managers behind them. PurchasesArePaid and Holidays.AllHolidays are
 * static, so each test that changes them restores them in finally.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Lives, coins, the shop and the holiday sale.
public class EconomyTests
{
    const string Lives = "GlobalCanvas/CurrencyTray/Lives/", LivesDialog = "GlobalCanvas/Dialogs/BuyLivesDialog(Clone)/Panel/";

    // a save on the map with that many lives and coins, kept as LivesManager and CurrencyManager keep them
    public static TestGame Saved(int lives, int coins = 50)
    {
        TestGame game = new TestGame().WithLevelsBeaten(3);
        var saveLoad = new GameObject("SaveLoad").AddComponent<SaveLoad>();
        // For lives = 2 the stamp is 30 × (maxLives − 2) − 1 minutes ahead: 89 minutes with the
        // cap of five that the refill test expects, at 30 minutes per life.
        saveLoad.SaveLong("TimeStampLog", (DateTime.Now + TimeSpan.FromMinutes(30 * (LivesManager.maxLives - lives) - 1)).ToFileTime());
        // The coin balance is kept under this key; the refill test reads the same key back after
        // paying.
        saveLoad.SaveInt("xY03k000", coins);
        return game.Boot();
    }



    /// <summary>
    /// Sums Count over every boost, so a grant of any single boost changes the total.
    /// </summary>
    static int BoostsCount(GlobalRefs r) { return r.boosts.AllBoosts().Sum(b => b.Count); }

    [Fact]
    public void TheLivesDialogShowsTheNextLifeAndRefillsForTwentyFiveCoins()
    {
        using (var game = Saved(2))
        {
            var r = game.R;
            Assert.Equal("2", game.Text(Lives + "Icon/LivesText"));
            game.Tap(Lives + "BuyButton");
            game.Host.Wait(1f);
            // The dialog's timer must show the same next-life countdown as the tray's TimeText.
            Assert.Equal(game.Text(Lives + "TimeText"), game.Text(LivesDialog + "Inset/TextBox/TimerText"));
            game.Tap(LivesDialog + "Buttons/RefillButton");
            game.Host.Wait(1.5f);
            // A refill from two lives costs 25 of the 50 saved coins: the lives read 5, the coins
            // read 25, and the saved balance matches.
            Assert.Equal("5", game.Text(Lives + "Icon/LivesText"));
            Assert.Equal("25", game.Text("GlobalCanvas/CurrencyTray/Coins/CoinsText"));
            Assert.Equal(25, r.saveLoad.LoadInt("xY03k000"));
            Assert.False(game.Shown("GlobalCanvas/Dialogs/BuyLivesDialog(Clone)"));
            Assert.False(game.Shown(Lives + "BuyButton"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void WhenUnlimitedLivesRunOutTheLivesCountShowsAgain()
    {
        using (var game = new TestGame().WithLevelsBeaten(3))
        {
            // The end of unlimited lives is saved as a wall-clock time six seconds ahead; while
            // they last, the lives count is hidden.
            DateTime until = DateTime.Now.AddSeconds(6);
            new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveLong("LimitlessTimeStampLog", until.ToFileTime());
            game.Boot();
            Assert.False(game.Shown(Lives + "Icon/LivesText"));
            // The test sleeps in real time until 200 ms past the saved end, then runs 1.5 s of
            // frames so the tray shows the count again.
            System.Threading.Thread.Sleep(until - DateTime.Now + TimeSpan.FromMilliseconds(200));
            game.Host.Wait(1.5f);
            Assert.True(game.Shown(Lives + "Icon/LivesText"));
            Assert.Equal("5", game.Text(Lives + "Icon/LivesText"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void AWatchedVideoGivesBackALifeThroughTheAdShowerOnceADay()
    {
        using (var game = Saved(4))
        {
            var r = game.R;
            r.adShower.TryLoadAds();
            game.Tap(Lives + "BuyButton");
            game.Host.Wait(1f);
            game.Tap(LivesDialog + "Buttons/VideoButton");
            game.Host.Wait(1.5f);
            // The video adds one life, taking lives from 4 to 5, and costs no coins.
            Assert.Equal(5, r.livesMG.livesLeft);
            Assert.Equal(50, r.currencyManager.HardCurrencyCount);
            Assert.False(game.Shown("GlobalCanvas/Dialogs/BuyLivesDialog(Clone)"));

            r.livesMG.SpendALife();
            r.adShower.TryLoadAds();
            game.Host.Wait(1.5f);
            game.Tap(Lives + "BuyButton");
            game.Host.Wait(1f);
            // A second video on the same day is not offered, even with ads loaded again.
            Assert.False(game.Shown(LivesDialog + "Buttons/VideoButton"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void AfterTheDevicesLowMemoryWarningNoVideoIsLoadedForTheLastLife()
    {
        using (var game = Saved(1))
        {
            // After the host's lowmemory event, spending the last life (1 to 0) must not leave a
            // rewarded ad ready.
            game.Host.Run("lowmemory");
            game.R.livesMG.SpendALife();
            game.Host.Wait(1.5f);
            Assert.False(game.R.adShower.ARewardedAdIsReady());
            game.Tap(Lives + "BuyButton");
            game.Host.Wait(1f);
            Assert.False(game.Shown(LivesDialog + "Buttons/VideoButton"));
            game.NoExceptions();
        }
    }

    [Fact]
    public void WithTooFewCoinsTheShopListsItsPacksAndNoPurchaseGrantsAnything()
    {
        // Ten coins are fewer than the 25 a refill costs, and after the refill tap the test
        // expects a ShopDialog.
        using (var game = Saved(4, 10))
        {
            var r = game.R;
            int boosts = BoostsCount(r);
            game.Tap(Lives + "BuyButton");
            game.Host.Wait(1f);
            game.Tap(LivesDialog + "Buttons/RefillButton");
            game.Host.Wait(1f);
            ShopDialog shop = UnityEngine.Object.FindObjectOfType<ShopDialog>();
            Assert.Equal(new[] { "Starter Package", "Aquatic Package", "Briniferous Package", "Krilliant Package", "Tidal Package", "Oceanic Package" },
                shop.GetComponentsInChildren<FishPackageItem>().Select(p => p.titleText.text));
            Assert.Equal(new[] { "40", "125", "250", "500", "1000", "2000" }, shop.GetComponentsInChildren<BasicCoinsPackageItem>().Select(p => p.coinsText.text));

            // Purchases are unpaid by default, so the first coin pack ends in Payment Declined,
            // with the loading indicator hidden again.
            game.Host.Tap(shop.GetComponentInChildren<BasicCoinsPackageItem>().costButton.gameObject);
            game.Host.Wait(1f);
            Assert.Equal("Payment Declined", game.Text("GlobalCanvas/Dialogs/GenericMessageDialog(Clone)/Panel/TitleText"));
            Assert.False(r.loadingIndicator.gameObject.activeSelf);

            UnityPurchasing.PurchasesArePaid = true;
            try
            {
                game.Tap("GlobalCanvas/CurrencyTray/Coins/BuyCoinsButton");
                game.Host.Wait(1f);
                game.Host.Tap(UnityEngine.Object.FindObjectOfType<FishPackageItem>().wholePackageButton.gameObject);
                game.Host.Wait(1f);
            }
            finally { UnityPurchasing.PurchasesArePaid = false; }
            // Whether declined or paid, the purchases leave coins, lives, boosts and the
            // starter-pack flag as they were.
            Assert.Equal(10, r.currencyManager.HardCurrencyCount);
            Assert.Equal(4, r.livesMG.livesLeft);
            Assert.Equal(boosts, BoostsCount(r));
            Assert.False(r.currencyManager.StarterPackPurchased());
            Assert.False(r.loadingIndicator.gameObject.activeSelf);
            game.NoExceptions();
        }
    }

    [Fact]
    public void InAHolidayTheSaleButtonShowsTheSaleDialogAndItsPurchaseGrantsNothing()
    {
        // A holiday running from yesterday to tomorrow is active whenever the test runs.
        var holiday = new HolidayType("Test Day", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), Color.white);
        Holidays.AllHolidays.Add(holiday);
        try
        {
            using (var game = Saved(5, 10))
            {
                var r = game.R;
                game.CloseDialogs();    // the sale shows itself at start
                game.Tap("GlobalCanvas/MapUIGroup/SaleButtonParent/HolidaySaleButton(Clone)");
                game.Host.Wait(1f);
                Assert.Equal("Test Day", game.Text("GlobalCanvas/Dialogs/HolidaySaleDialog(Clone)/Panel/TitleText"));
                game.Tap("GlobalCanvas/Dialogs/HolidaySaleDialog(Clone)/Panel/BuyButton");
                game.Host.Wait(1f);
                // The sale purchase is declined, the coins stay at 10, and the sale button
                // remains.
                Assert.Equal("Payment Declined", game.Text("GlobalCanvas/Dialogs/GenericMessageDialog(Clone)/Panel/TitleText"));
                Assert.Equal(10, r.currencyManager.HardCurrencyCount);
                Assert.True(game.Shown("GlobalCanvas/MapUIGroup/SaleButtonParent/HolidaySaleButton(Clone)"));
                game.NoExceptions();
            }
        }
        finally { Holidays.AllHolidays.Remove(holiday); }
    }

    [Fact]
    public void NoHolidaySaleIsOnToday()
    {
        // No holiday is added here, so the test expects that none in AllHolidays covers today: no
        // sale dialog, no sale button, and 0 seconds left.
        using (var game = new TestGame().WithLevelsBeaten(5).Boot())
        {
            var r = game.R;
            r.salesMG.ShowHolidaySaleDialog();
            game.Host.Wait(1f);
            Assert.Null(UnityEngine.Object.FindObjectOfType<HolidaySaleDialog>());
            Assert.Equal(0, r.salesMG.saleButtonParentT.childCount);
            Assert.Equal(0f, r.salesMG.SecsTilSaleEnds());
            game.NoExceptions();
        }
    }
}
