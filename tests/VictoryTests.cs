/*
 * Plays level1 through its boss, or calls ShowVictoryPanel directly, to check what a win writes to
 * PlayerPrefs: points, medals, difficulty tiers for each level, the Victory counter and the rating
 * state. The rate-us tests set Victory to 2 before a win so that the prompt appears.
 */
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class VictoryTests : Play
{
    [Fact]
    public void AfterTheBossTheShipFliesOutAndTheVictoryPanelSavesThePoints()
    {
        StartLevel("level1");
        var boss = WaitFor("Boss(Clone)");
        var ship = Find("Ship");
        // Turns on the ship's shield and seeds 40 points before the boss is hit.
        ship.GetComponent<dragobject>().sheildpower = true;
        playerenter.points = 40;
        Hit(boss, "maxattack");
        Do("wait 0.05");
        Assert.False(boss.activeSelf);
        // The panel is still absent at about 6.55 seconds after the kill and appears by 9.55, when
        // the ship has reached a y of 12.
        Do("wait 6.5");
        Assert.Null(Find("Victory(Clone)"));
        Do("wait 3");
        Assert.Equal(12, ship.transform.position.y, 3);
        Assert.NotNull(Find("Victory(Clone)"));
        Assert.Null(Find("Canvas"));
        // A first win on level1 gives one medal, raises its tier to 2, and sets Victory and rate
        // counter to 1 each.
        Assert.Equal((1, 2), (PlayerPrefsManager.GetPlayerMedals(), PlayerPrefsManager.GetLevelDifficulty(1)));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Victory"), PlayerPrefs.GetInt("rate counter")));
        Do("back");
        Assert.Null(Find("Pause Menu(Clone)"));

        // Continue appears only after a further delay, together with the level_complete analytics
        // event; the points held at that moment are what Continue saves before it loads
        // levelselect.
        Assert.Null(Find("Victory Continue"));
        Do("wait 2.1");
        Assert.Contains(Analytics.events, e => e.name == "level_complete");
        float points = playerenter.points;
        Assert.True(points >= 40);
        Do("click Victory Continue");
        Assert.Equal("levelselect", Engine.sceneName);
        Assert.Equal(points, PlayerPrefsManager.GetPlayerPoints());
    }

    [Theory]
    [InlineData("level1", 1, "easy", 0, 1, 2)]
    [InlineData("level3", 2, "medium", 4, 1, 3)]
    [InlineData("level3", 2, "easy", 4, 0, 2)]
    [InlineData("level3", 4, "hard", 4, 0, 4)]
    [InlineData("level3", 3, "hard", 30, 0, 4)]
    [InlineData("level3", 4, "easy", 4, 0, 4)]
    public void AMedalForEachNewTier(string level, int tierBefore, string difficulty, int medals, int gained, int tierAfter)
    {
        // In the rows, medium from tier 2 reaches 3 and earns a medal, easy never lowers the tier,
        // and hard from 3 reaches 4 without a medal while 30 are held.
        if (level != "level1") PlayerPrefsManager.SetLevelDifficulty(1, 2);
        PlayerPrefsManager.SetLevelDifficulty(3, tierBefore);
        PlayerPrefsManager.SetPlayerMedals(medals);
        StartLevel(level, difficulty);
        The<GamePlayUIManger>().ShowVictoryPanel();
        Assert.Equal(medals + gained, PlayerPrefsManager.GetPlayerMedals());
        Assert.Equal(tierAfter, PlayerPrefsManager.GetLevelDifficulty(level == "level1" ? 1 : 3));
    }

    [Theory]
    [InlineData("Having Fun No", null, 0)]
    [InlineData("Having Fun Yes", "Rate Later", 0)]
    [InlineData("Having Fun Yes", "Rate Now", 1)]
    public void TheRateUsPromptComesOnEveryThirdWinUntilRated(string first, string second, int rated)
    {
        // With Victory at 2 this is the third win, so the counter resets to 0 and the rate-us
        // panel shows before Victory(Clone).
        PlayerPrefs.SetInt("Victory", 2);
        StartLevel("level1");
        The<GamePlayUIManger>().ShowVictoryPanel();
        Assert.Equal(0, PlayerPrefs.GetInt("Victory"));
        Assert.NotNull(Find("Rate Us Background"));
        Assert.Null(Find("Victory(Clone)"));
        // No, or Yes followed by Rate Later, closes the prompt without rating; only Rate Now sets
        // HasRated and logs an open URL.
        string log = Do("press " + first) + (second == null ? "" : Do("press " + second));
        Assert.NotNull(Find("Victory(Clone)"));
        Assert.Equal(rated, PlayerPrefs.GetInt("HasRated"));
        Assert.Equal(rated == 1, log.Contains("open URL"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate counter"));

        // On the next third win, Victory(Clone) appears at once only if the player has rated;
        // otherwise it is held back again.
        PlayerPrefs.SetInt("Victory", 2);
        StartLevel("level1");
        The<GamePlayUIManger>().ShowVictoryPanel();
        Assert.Equal(rated == 1, Find("Victory(Clone)") != null);
    }
}
