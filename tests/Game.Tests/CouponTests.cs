/*
 * Each test starts a CouponServer on port 0, so the system picks a free port, and maps the coupon
 * host to its Url through UNITY_HOST_MAP. It then boots a map save with one life left and opens
 * the sidebar. Redeem types a code, taps redeem and returns the feedback text. Dispose stops the
 * game and the server and clears the variable, so later tests see no mapping.
 */
using System;
using UnityEngine;
using Xunit;

// Coupon codes: the support view's CouponRedeemer over real HTTP to the coupon server replacement on a free port.
public class CouponTests : IDisposable
{
    const string Coupon = "GlobalCanvas/Sidebar/Coupon/";
    readonly CouponServer server = CouponServer.Start(0, CouponServer.DefaultDataFile);
    readonly TestGame game;

    public CouponTests()
    {
        Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "coupons.example=" + server.Url);
        game = new TestGame().WithLevelsBeaten(3);
        // one life left, as LivesManager saves the time its lives are full again
        new GameObject("SaveLoad").AddComponent<SaveLoad>().SaveLong("TimeStampLog", DateTime.Now.AddSeconds(4 * 1800 - 60).ToFileTime());
        game.Boot();
        game.Tap("GlobalCanvas/MapUIGroup/SidebarButton");
    }

    public void Dispose()
    {
        game.Dispose();
        server.Stop();
        Environment.SetEnvironmentVariable("UNITY_HOST_MAP", null);
    }

    string Redeem(string code)
    {
        game.Host.Type(game.Find(Coupon + "CouponInput"), code);
        game.Tap(Coupon + "RedeemButton");
        // Gives the request and its reply 1.5 s of game time to finish before the feedback is
        // read.
        game.Host.Wait(1.5f);
        return game.Find(Coupon + "FeedbackText").GetComponent<TMPro.TMP_Text>().text;
    }

    [Fact]
    public void ACodeGrantsItsCoinsAndLivesOnce()
    {
        int coins = game.R.currencyManager.HardCurrencyCount;
        Assert.Equal(1, game.R.livesMG.livesLeft);
        // The code adds 50 coins and 3 lives, taking lives from 1 to 4.
        Assert.Equal("Coupon exchanged. \nReceived 50 coins. \nReceived 3 lives. \n", Redeem("13579"));
        Assert.Equal(coins + 50, game.R.currencyManager.HardCurrencyCount);
        Assert.Equal(4, game.R.livesMG.livesLeft);

        // Redeeming the same code again fails and adds no coins, so each code works only once.
        Assert.Equal("Failed to redeem code.", Redeem("13579"));
        Assert.Equal(coins + 50, game.R.currencyManager.HardCurrencyCount);
        game.NoExceptions();
    }

    [Fact]
    public void AnInvalidCodeSendsNothingAndNoServerIsAConnectionError()
    {
        int coins = game.R.currencyManager.HardCurrencyCount;
        var serverLog = new System.IO.StringWriter();     // the server logs a line for each request it gets
        System.IO.TextWriter stdout = Console.Out;
        Console.SetOut(serverLog);
        try
        {
            Assert.Equal("Code is not valid.", Redeem("12ab"));
            Assert.Equal("12ab", game.Find(Coupon + "CouponInput").GetComponent<TMPro.TMP_InputField>().text);
            Assert.Equal("", Redeem(""));
        }
        finally { Console.SetOut(stdout); }
        // The empty server log shows that neither the malformed code nor the empty one was sent.
        // The bad code also stays in the field, and an empty code leaves the feedback blank.
        Assert.Equal("", serverLog.ToString());

        server.Stop();
        // With the server stopped, a well-formed code gets the connection message and the coins
        // are unchanged.
        Assert.Equal("Error: Check connection or try again later.", Redeem("24680"));
        Assert.Equal(coins, game.R.currencyManager.HardCurrencyCount);
        game.NoExceptions();
    }
}
