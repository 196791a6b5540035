/*
 * Drives the main menu: its buttons open their scenes and Back returns, the challenge stays locked
 * until its flag is stored, an old level save turns into medals and bought ships only once, and
 * open overlays stop the sprite buttons from reacting.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuButtonsOpenTheirScenes()
    {
        Start("menu");
        // Each button goes to its scene and Back returns to the menu before the next is tried.
        foreach (var (button, scene) in new[] { ("Play", "levelselect"), ("Armory", "armory"), ("Upgrade", "upgrade"), ("Shop", "shop") })
        {
            Do("press " + button);
            Assert.Equal(scene, Engine.sceneName);
            Do("press Back");
            Assert.Equal("menu", Engine.sceneName);
        }
        Assert.Contains("open URL: http://play.google.com/store/apps/details?id=com.me.galaxy.under.fire", Do("press Rate"));
        Assert.Contains("open URL:", Do("press More Games", "press Bubble Shooter"));
        Do("press More Games Back");
        Assert.Null(Find("More Games Panel"));
    }

    [Fact]
    public void ChallengeNeedsTheChallengeFlag()
    {
        Start("menu");
        // Both the button and its sprite refuse to act without the flag.
        Assert.Contains("'Challenge' can't be used now", Do("press Challenge", "click Challenge Sprite"));
        Assert.Equal("menu", Engine.sceneName);
        Assert.NotNull(Find("Challenge Lock"));

        // With the flag stored and the menu rebooted, the lock is gone and the button loads the
        // challenge scene.
        PlayerPrefs.SetInt("chalenge", 1);
        Start("menu");
        Assert.Null(Find("Challenge Lock"));
        Do("press Challenge");
        Assert.Equal("chalenge", Engine.sceneName);
    }

    [Theory]
    [InlineData(1, 0, 0, 0)]
    [InlineData(4, 5, 1, 0)]
    [InlineData(7, 14, 1, 1)]
    [InlineData(10, 27, 1, 1)]
    public void OldSaveBecomesMedalsAndShipsOnce(int level, int medals, int ship1, int ship2)
    {
        // Level 4 turns into 5 medals and the first ship, 7 into 14 medals and both ships, 10 into
        // 27 medals and both ships.
        PlayerPrefs.SetInt("level", level);
        Start("menu");
        Assert.Equal((medals, ship1, ship2), (PlayerPrefsManager.GetPlayerMedals(), PlayerPrefs.GetInt("shipBought1"), PlayerPrefs.GetInt("shipBought2")));

        // A later save with another level is not converted again, so the medals stay as first set.
        PlayerPrefs.SetInt("level", 9);
        Start("menu");
        Assert.Equal(medals, PlayerPrefsManager.GetPlayerMedals());
    }

    [Fact]
    public void OverlaysBlockTheSpriteButtons()
    {
        Start("menu");
        // With the More Games panel open, a click on the Play sprite does nothing.
        Do("press More Games", "click Play Sprite");
        Assert.Equal("menu", Engine.sceneName);
        // Back in the menu opens the exit panel, which also blocks the sprites until a second back
        // closes it.
        Do("press More Games Back", "back");
        Assert.NotNull(Find("Exit Panel(Clone)"));
        Do("click Armory Sprite");
        Assert.Equal("menu", Engine.sceneName);
        Do("back");
        Assert.Null(Find("Exit Panel(Clone)"));
        Do("click Armory Sprite");
        Assert.Equal("armory", Engine.sceneName);
    }
}
