/*
 * Tests pausing in a level: the pause button and back key toggling it, the app going to the
 * background, the flags that block pausing, replay and menu from the pause menu, and spending a
 * max attack. Paused needs both a zero time scale and the pause menu present, so a check fails if
 * either is left behind.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
    static bool Paused => Time.timeScale == 0 && Find("Pause Menu(Clone)") != null;

    [Fact]
    public void ThePauseButtonAndTheBackKeyPauseAndResume()
    {
        StartLevel("level1");
        Do("wait 1");
        Do("press Pause");
        Assert.True(Paused);
        Do("press Pause");
        Assert.False(Paused);
        Assert.Equal(1, Time.timeScale);
        Do("back");
        Assert.True(Paused);
        // A second back while paused closes the pause menu.
        Do("back");
        Assert.Null(Find("Pause Menu(Clone)"));
        Do("press Pause", "click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Pause Menu(Clone)"));
    }

    [Fact]
    public void GoingToTheBackgroundPausesUnlessBlocked()
    {
        StartLevel("level1");
        // Going to the background pauses; a second background event keeps the pause rather than
        // toggling it.
        Do("wait 1", "background");
        Assert.True(Paused);
        Do("background");
        Assert.True(Paused);
        Do("click Resume");
        // disablePause stops both the background event and back from pausing.
        Singleton<BackButton>.instance.disablePause = true;
        Do("background", "back");
        Assert.Equal(1, Time.timeScale);
        // disable blocks back even with pausing allowed.
        Singleton<BackButton>.instance.disable = true;
        Singleton<BackButton>.instance.disablePause = false;
        Do("back");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ReplayAndMenuLeaveThePause()
    {
        StartLevel("level1");
        Do("wait 1");
        // Points set mid-level must be saved on replay and then start at 0 in the fresh level.
        playerenter.points = 7;
        Assert.Contains("ads: showing video", Do("press Pause", "click Replay"));
        Assert.Equal(7, PlayerPrefsManager.GetPlayerPoints());
        Assert.Equal(1, Time.timeScale);
        Do("wait 1");
        Assert.Equal("level1", Engine.sceneName);
        Assert.Equal(0, playerenter.points);
        // The ad script records the scene chosen from the pause menu.
        Assert.Equal("level1", Singleton<AdScript>.instance.levelName);
        Assert.Contains("ads: showing video", Do("press Pause", "click Menu"));
        Assert.Equal("menu", Engine.sceneName);
        Assert.Equal("menu", Singleton<AdScript>.instance.levelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MaxAttackSpendsOneAndClearsTheWay()
    {
        // Two stored max attacks; the press below spends one.
        PlayerPrefs.SetInt("mtcount", 2);
        StartLevel("level1");
        var enemy = WaitFor("one enemy(Clone)");
        Do("wait 1");
        Assert.Equal("2", Find("Max Attacks").GetComponent<UnityEngine.UI.Text>().text);
        var bullet = enemyPool.Instance.spawnFromPool("enemybullet", new Vector3(-2, -6), Quaternion.identity);
        // The enemy's own shot, placed in the sweep's path, must end inactive yet still above y
        // -8, so it was switched off rather than flying away.
        var shot = Object.Instantiate(enemy.GetComponent<Destroyer>().bulet, new Vector3(2, -6), Quaternion.Euler(0, 0, 180));
        Do("press Max Attack");
        Assert.Equal(1, PlayerPrefs.GetInt("mtcount"));
        Assert.NotNull(Find("Max Attack Shot(Clone)"));
        Do("wait 4");
        Assert.False(bullet.activeSelf);
        Assert.Equal(("Enemy Shot(Clone)", false, true), (shot.name, shot.activeSelf, shot.transform.position.y > -8));
        Assert.False(enemy.activeSelf);
        // The sweep kills the enemy, so the score gains at least its 70.
        Assert.True(playerenter.score >= 70);
        Assert.Null(Find("Max Attack Shot(Clone)"));

        PlayerPrefs.SetInt("mtcount", 0);
        // With no max attacks left, the button fires nothing.
        Do("press Max Attack");
        Assert.Null(Find("Max Attack Shot(Clone)"));
    }
}
