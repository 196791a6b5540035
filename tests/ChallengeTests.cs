/*
 * Plays the challenge scene through its bosses: nine numbered bosses arrive one at a time, each
 * only after the previous dies, then a final boss. The final boss's death shows the victory panel
 * on easy but not on medium. A difficulty left as the text null plays with easy's challenger
 * health.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests : Play
{
    /// <summary>The ship outlives the bosses' fire, so the game does not end under the test.</summary>
    void Shielded()
    {
        // The wait lets the ship exist before its shield flag is set.
        Do("wait 3.6");
        Find("Ship").GetComponent<dragobject>().sheildpower = true;
    }

    [Fact]
    public void BossAfterBossThenTheLastBringsTheVictory()
    {
        StartLevel("chalenge");
        Assert.NotNull(WaitFor("Challenger(Clone)", 2));
        Shielded();
        for (int i = 1; i <= 9; i++)
        {
            var boss = WaitFor($"Challenge Boss {i}(Clone)", 10);
            Assert.NotNull(boss);
            // The next boss must not appear while this one lives.
            Assert.Null(Find($"Challenge Boss {i + 1}(Clone)"));
            Do("wait 0.1");
            // 75 rocket hits bring each numbered boss down.
            for (int hit = 0; hit < 75; hit++) Hit(boss, "rocket");
            Do("wait 0.05");
            Assert.False(boss);
        }
        var last = WaitFor("Final Boss(Clone)", 10);
        Do("wait 0.1");
        // 17 maxattack hits kill the final boss.
        for (int hit = 0; hit < 17; hit++) Hit(last, "maxattack");
        Do("wait 0.05");
        Assert.False(last.activeSelf);
        Assert.True(Singleton<BackButton>.instance.victoryPanel);
        // Ten more seconds confirm the sequence does not start over.
        Do("wait 10");
        Assert.Null(Find("Challenge Boss 1(Clone)"));
    }

    [Fact]
    public void ADifficultyLevelSelectLeftUnchosenPlaysAsEasy()
    {
        PlayerPrefs.SetInt("chalenge", 1);
        Start("levelselect");
        Do("press Right", "press Back", "press Challenge");
        // Reaching the challenge through these presses leaves the stored difficulty as the text
        // null.
        Assert.Equal("null", PlayerPrefsManager.GetDifficulty());
        var challenger = WaitFor("Challenger(Clone)", 2);
        Do("wait 0.1");
        Assert.True(challenger && challenger.activeSelf);
        // A health of 2 to 3 is what easy gives the challenger.
        Assert.InRange(challenger.GetComponent<Destroyer>().count, 2, 3);
    }

    [Fact]
    public void TheLastBossBringsNoVictoryOnAnotherDifficulty()
    {
        StartLevel("chalenge", "medium");
        Shielded();
        for (int i = 1; i <= 9; i++) Object.Destroy(WaitFor($"Challenge Boss {i}(Clone)", 10));
        var last = WaitFor("Final Boss(Clone)", 10);
        Do("wait 0.1");
        // On medium the final boss starts with 1200 to 1275 health.
        Assert.InRange(last.GetComponent<Destroyer>().count, 1200, 1275);
        Assert.False(Singleton<BackButton>.instance.victoryPanel);
        // Zeroing health kills the boss, yet no victory panel appears.
        last.GetComponent<Destroyer>().count = 0;
        Do("wait 0.05");
        Assert.False(last.activeSelf);
        Assert.False(Singleton<BackButton>.instance.victoryPanel);
    }
}
