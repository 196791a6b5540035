/*
 * Drives the upgrade, armory and shop scenes through the Play base class helpers and checks what
 * they save in PlayerPrefs: the star balance under "point", an ownership flag and effect level for
 * each upgrade, flags for bought ships, and the selected ship name. Each test seeds PlayerPrefs
 * before calling Start, so the scene loads with that state. It then sends press, click and wait
 * commands through Do and reads back prefs, UI text and which objects exist.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    /// <summary>
    /// The text is read again on each access, so it reflects the message left by the most recent
    /// Do.
    /// </summary>
    static string Notice => Find("Notify").GetComponent<Text>().text;

    [Theory]
    [InlineData("Assist", 1000, "assists", "assist", 1)]
    [InlineData("Attack Power", 1200, "at", "attackpower", 1)]
    [InlineData("Attack Power 2", 1500, "at2", "attackpower", 2)]
    [InlineData("Shield Time", 2200, "st", "shieldtime", 1)]
    [InlineData("Max Attack", 2700, "mt", "maxattack", 1)]
    [InlineData("Boost Power", 3000, "bt", "boostpower", 1)]
    public void EachUpgradeIsBoughtOnceAtItsPrice(string button, float price, string owned, string effect, int level)
    {
        // The balance is one star short of the price, so the press must leave it unchanged and
        // only show the refusal, which is gone once 1.1 seconds have passed.
        PlayerPrefs.SetFloat("point", price - 1);
        Start("upgrade");
        Do("press " + button);
        Assert.Equal("Not Enough Stars", Notice);
        Assert.Equal(price - 1, PlayerPrefs.GetFloat("point"));
        Do("wait 1.1");
        Assert.Equal("", Notice);

        // Price plus 5 stars means a purchase leaves exactly 5; for example, Assist goes from 1005
        // to 5, and the Stars label must show the same number.
        PlayerPrefs.SetFloat("point", price + 5);
        Assert.Contains("sound: upgrade", Do("press " + button));
        Assert.Equal("Upgrade Purchased", Notice);
        // The ownership flag is read as a float and the effect as an int; Attack Power 2 writes
        // level 2 into the same attackpower key that Attack Power uses.
        Assert.Equal((5f, 1f, level), (PlayerPrefs.GetFloat("point"), PlayerPrefs.GetFloat(owned), PlayerPrefs.GetInt(effect)));
        Assert.False(Usable(button));
        Assert.Equal("5", Find("Stars").GetComponent<Text>().text);

        // Reloading the scene checks that the disabled button comes from the saved prefs and not
        // only from the press made in this session.
        Start("upgrade");
        Assert.False(Usable(button));
    }

    [Fact]
    public void TheFirstAttackUpgradeBoughtSecondKeepsTheStrongerOne()
    {
        // 1500 plus 1200 is exactly 2700, so both attack upgrades are bought and the balance ends
        // at 0; buying level 1 after level 2 must leave attackpower at 2.
        PlayerPrefs.SetFloat("point", 2700);
        Start("upgrade");
        Do("press Attack Power 2", "press Attack Power");
        Assert.Equal((0f, 2), (PlayerPrefs.GetFloat("point"), PlayerPrefs.GetInt("attackpower")));
    }

    [Fact]
    public void UpgradesShowInPlay()
    {
        // These are the values the shop saves; level1 should then spawn Side Guns and fire bullets
        // tagged bullet3 instead of bullet1.
        PlayerPrefs.SetInt("assist", 1);
        PlayerPrefs.SetInt("attackpower", 2);
        StartLevel("level1");
        Do("wait 1.5");
        Assert.NotNull(Find("Side Guns"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet3"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("bullet1"));

        // Clearing only assist removes the side guns on the next run.
        PlayerPrefs.SetInt("assist", 0);
        StartLevel("level1");
        Do("wait 1.5");
        Assert.Null(Find("Side Guns"));
    }

    [Fact]
    public void ShipsAreBoughtAtTheirPriceThenSelected()
    {
        // 4000 stars pays for the first ship at 3500, leaving 500, but not for the next ship,
        // which costs 5000.
        PlayerPrefs.SetFloat("point", 4000);
        Start("armory");
        Assert.NotNull(Find("Equipped"));
        Do("press Right");
        Assert.NotNull(Find("Player 1"));
        Assert.Null(Find("Player"));
        Do("press Buy");
        Assert.Equal((500f, 1, "Player 1"), (PlayerPrefs.GetFloat("point"), PlayerPrefs.GetInt("shipBought1"), PlayerPrefs.GetString("playername")));
        Assert.NotNull(Find("Equipped"));

        // With 500 stars left, Buy on the next ship shows Not Enough Stars, writes no shipBought2
        // flag, and the message disappears within 1.6 seconds.
        Do("press Right", "press Buy");
        Assert.NotNull(Find("Not Enough Stars"));
        Assert.Equal(0, PlayerPrefs.GetInt("shipBought2"));
        Do("wait 1.6");
        Assert.Null(Find("Not Enough Stars"));

        // Two Left presses return to the starting ship, and Select, not Buy, stores its name as
        // playername.
        Do("press Left", "press Left", "press Select");
        Assert.Equal("Player", PlayerPrefs.GetString("playername"));
        Assert.NotNull(Find("Equipped"));
    }

    [Theory]
    [InlineData(2, 5000)]
    [InlineData(3, 7500)]
    public void DearerShipsCostMore(int ship, float price)
    {
        // The balance equals the price, so a successful purchase leaves 0; the loop presses Right
        // once for each ship index.
        PlayerPrefs.SetFloat("point", price);
        Start("armory");
        for (int i = 0; i < ship; i++) Do("press Right");
        Do("press Buy");
        Assert.Equal((0f, 1), (PlayerPrefs.GetFloat("point"), PlayerPrefs.GetInt("shipBought" + ship)));
    }

    [Fact]
    public void TheOlderSpriteShopBuysAndUnlocksTheThirdShip()
    {
        // The older shop uses click commands; 7600 is 100 above the third ship's price of 7500.
        PlayerPrefs.SetFloat("point", 7600);
        Start("armory");
        // Buy on the starting ship spends nothing.
        Do("click Arrow Buy");
        Assert.Equal(7600, PlayerPrefs.GetFloat("point"));
        for (int i = 0; i < 4; i++) Do("click Arrow Right");
        Assert.Equal(3, PlayerPrefs.GetInt("currentIndexNumber"));
        Assert.Equal(-15, Find("Spaceships").transform.position.x);
        Assert.NotNull(Find("Old Buy"));
        // After the short wait, 7600 minus 7500 leaves 100, the third ship is equipped and its
        // lock object is gone.
        Do("click Arrow Buy", "wait 0.1");
        Assert.Equal((100f, "Player 3"), (PlayerPrefs.GetFloat("point"), PlayerPrefs.GetString("playername")));
        Assert.Null(Find("Ship Lock 3"));
        Assert.NotNull(Find("Old Equipped"));
        // With 100 stars left, the previous ship shows the older shop's refusal.
        Do("click Arrow Left", "click Arrow Buy");
        Assert.NotNull(Find("Old Not Enough Stars"));
    }

    [Fact]
    public void TheStoreAnswersUnpaid()
    {
        Start("menu");
        Do("press Shop");
        Assert.Equal("shop", Engine.sceneName);
        // The store logs the purchase as not completed, so neither Remove Ads nor Stars Pack adds
        // stars.
        Assert.Contains("store: the purchase of remove_ads was not completed", Do("press Remove Ads"));
        Assert.Contains("not completed", Do("press Stars Pack"));
        Assert.Equal(0, PlayerPrefs.GetFloat("point"));
        Do("press Back");
        Assert.Equal("menu", Engine.sceneName);
    }
}
