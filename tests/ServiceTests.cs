/*
 * Covers the outside services: the ad start-up message and the rule that only a finished video of
 * the extra-life type brings a ship back, the limit of three free gift ads that reopens after a
 * full day, and the rate prompt's later and now buttons.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

public class ServiceTests : Play
{
    [Fact]
    public void AdsStartWithTheIdAndOnlyAFinishedVideoGivesTheExtraLife()
    {
        Assert.Contains("ads: initialised with id 1234567", StartLevel("level1"));
        Do("wait 1");
        var adverts = Find("Ads");
        // Destroying the player leaves the level waiting on an extra life.
        Object.Destroy(Find("Player(Clone)"));
        Do("wait 0.1");
        Singleton<ads>.instance.adsType = ads.extraLife;
        // Skipped or failed videos add no ship.
        Engine.Send(adverts, "OnVideoCompleted", ShowResult.Skipped);
        Engine.Send(adverts, "OnVideoCompleted", ShowResult.Failed);
        Do("wait 0.6");
        Assert.Equal(1, Count("Ship"));

        // A finished video of another type adds none either.
        Singleton<ads>.instance.adsType = 5;
        Engine.Send(adverts, "OnVideoCompleted", ShowResult.Finished);
        Do("wait 0.6");
        Assert.Equal(1, Count("Ship"));

        Time.timeScale = 0.01f;
        Singleton<BackButton>.instance.disable = true;
        Singleton<ads>.instance.adsType = ads.extraLife;
        Engine.Send(adverts, "OnVideoCompleted", ShowResult.Finished);
        // A finished extra-life video sets time scale back to 1 and clears disable at once; the
        // new ship appears 0.6 seconds later.
        Assert.Equal((1f, false), (Time.timeScale, Singleton<BackButton>.instance.disable));
        Do("wait 0.6");
        Assert.Equal(2, Count("Ship"));
    }

    [Fact]
    public void ThreeFreeGiftsADayThenAFullDaysWait()
    {
        // Each allowed gift counts towards the daily three.
        for (int gift = 0; gift < 3; gift++) Assert.True(TimeManager.CanShowFreeGiftAd(true));
        Assert.Equal(3, PlayerPrefsManager.GetDailyRewardsCount());
        Assert.False(TimeManager.CanShowFreeGiftAd(true));
        // 23.9 hours after the stored date is still within the day; 24.1 hours is past it and
        // restarts the count at 1.
        PlayerPrefsManager.SetCurrentDate((DateTime.Now - TimeSpan.FromHours(23.9)).ToString());
        Assert.False(TimeManager.CanShowFreeGiftAd(true));
        PlayerPrefsManager.SetCurrentDate((DateTime.Now - TimeSpan.FromHours(24.1)).ToString());
        Assert.True(TimeManager.CanShowFreeGiftAd(true));
        Assert.Equal(1, PlayerPrefsManager.GetDailyRewardsCount());
        // Passing false checks without counting, leaving the count at 1.
        Assert.True(TimeManager.CanShowFreeGiftAd(false));
        Assert.Equal(1, PlayerPrefsManager.GetDailyRewardsCount());
    }

    [Fact]
    public void RatingOpensTheStoreAndLaterResetsTheCounter()
    {
        PlayerPrefs.SetInt("rate counter", 2);
        Start("levelselect");
        // Later sets the counter to 0 and closes the prompt, which stays away on the next visit.
        Do("click Rate Us Later");
        Assert.Equal(0, PlayerPrefs.GetInt("rate counter"));
        Assert.Null(Find("Rate Prompt"));
        Start("levelselect");
        Assert.Null(Find("Rate Prompt"));
        PlayerPrefs.SetInt("rate counter", 2);
        Start("levelselect");
        // Now opens the store page and stores rate as 1.
        Assert.Contains("open URL: http://play.google.com/store/apps/details?id=com.example.spaceshooter", Do("click Rate Us Now"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.Null(Find("Rate Prompt"));
    }
}
