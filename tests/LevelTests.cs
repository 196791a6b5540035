/*
 * Covers play inside a level: waves that wait for the screen to clear, damage by shot tag scaled
 * by difficulty, what a killed enemy leaves and how it returns to its pool, and the boss coming
 * after its warning. Shots are faked by Hit, which sends a trigger message from a fresh tagged
 * object, so damage is checked without real collisions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void EachWaveComesOnlyOnceTheScreenIsEmpty()
    {
        StartLevel("level1");
        Do("wait 4.5");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("enemy"));
        Do("wait 2");
        // While earlier enemies are still on screen the next wave has not spawned.
        Assert.Equal(0, Count("enemy 1(Clone)"));
        // Deactivating every tagged enemy empties the screen so the next wave can come.
        foreach (var enemy in GameObject.FindGameObjectsWithTag("enemy")) enemy.SetActive(false);
        Do("wait 2.5");
        Assert.Equal(2, Count("enemy 1(Clone)"));
        Do("wait 6");
        Assert.Equal(0, Count("silver enemy(Clone)"));
    }

    [Theory]
    [InlineData("bullet1", 0.75f, false)]
    [InlineData("bullet3", 1.25f, false)]
    [InlineData("bullet5", 1.75f, false)]
    [InlineData("rocket", 4f, false)]
    [InlineData("laser", 6f, true)]
    [InlineData("maxattack", 50f, true)]
    public void HitsTakeHealthByTagScaledByDifficulty(string tag, float damage, bool shotStays)
    {
        // Hard gives this enemy 6 health.
        StartLevel("level1", "hard");
        var enemy = WaitFor("one enemy(Clone)");
        Do("wait 0.1");
        var destroyer = enemy.GetComponent<Destroyer>();
        Assert.Equal(6, destroyer.count);
        var shot = Hit(enemy, tag);
        // For bullet1 on hard, 6 - 0.75 leaves 5.25.
        Assert.Equal(6 - damage, destroyer.count, 3);
        // The health bar scales as health over its full 6, so 5.25 / 6 gives 0.875 on x.
        Assert.Equal((6 - damage) / 6, destroyer.bar.transform.localScale.x, 3);
        // Only laser and maxattack shots stay active after a hit; the others are used up.
        Assert.Equal(shotStays, shot.activeSelf);
        // The enemy flashes red on a hit and is white again within 0.1 seconds.
        Assert.Equal(Color.red, destroyer.enemyColour.color);
        Do("wait 0.1");
        Assert.Equal(Color.white, destroyer.enemyColour.color);
    }

    [Fact]
    public void AKilledEnemyLeavesStarsAndGoesBackToItsPool()
    {
        StartLevel("level1");
        var enemy = WaitFor("one enemy(Clone)");
        Do("wait 0.1");
        Hit(enemy, "maxattack");
        Do("wait 0.05");
        Assert.False(enemy.activeSelf);
        // A kill adds 70 to the score and one to the enemy tally.
        Assert.Equal((70f, 1f), (playerenter.score, playerenter.enemy));
        Assert.Equal(3, Count("Stars(Clone)"));
        Assert.Equal(1, Count("dieexplosion(Clone)"));
        Do("wait 1");
        Assert.Equal(0, Count("dieexplosion(Clone)"));
        // A second later the pooled enemy is active again, its health back to easy's 3.
        Assert.True(enemy.activeSelf);
        Assert.Equal(3, enemy.GetComponent<Destroyer>().count);

        var mover = enemyPool.Instance.spawnFromPool("silver enemy", new Vector3(3, 5), Quaternion.identity);
        // With movement set, the killed enemy still exists five seconds after the kill.
        mover.GetComponent<Destroyer>().movement = true;
        Do("wait 0.1");
        Hit(mover, "maxattack");
        Do("wait 5");
        Assert.True(mover);
    }

    [Fact]
    public void TheBossComesAfterItsWarningAndExplodesAtEachTenth()
    {
        StartLevel("level1");
        var warning = WaitFor("Warning(Clone)");
        Assert.NotNull(warning);
        // Drags during the warning must not repeat its sound, which is logged exactly once.
        Do("drag 0 -6", "drag -4 -6", "wait 0.5", "release");
        Assert.Single(Engine.log, "sound: boss warning");
        Assert.Null(Find("Boss(Clone)"));
        var boss = WaitFor("Boss(Clone)", 4);
        Assert.NotNull(boss);
        Do("wait 3");
        // A destroyed Unity object tests false, so this is null once the warning is gone.
        Assert.Null(warning ? warning : null);

        var destroyer = boss.GetComponent<Destroyer>();
        // From 41, the first bullet2 hit must set off one explosion and the second must not add
        // another.
        destroyer.count = 41;
        Do("wait 1");
        Assert.Equal(0, Count("dieexplosion(Clone)"));
        Hit(boss, "bullet2");
        Do("wait 0.05");
        Assert.Equal(1, Count("dieexplosion(Clone)"));
        Hit(boss, "bullet2");
        Do("wait 0.05");
        Assert.Equal(1, Count("dieexplosion(Clone)"));

        float score = playerenter.score;
        int stars = Count("Stars(Clone)");
        Hit(boss, "maxattack");
        Do("wait 0.05");
        Assert.False(boss.activeSelf);
        // Killing the boss adds 200 to the score, drops 6 to 30 stars and disables pausing.
        Assert.Equal(score + 200, playerenter.score);
        Assert.InRange(Count("Stars(Clone)") - stars, 6, 30);
        Assert.True(Singleton<BackButton>.instance.disablePause);
    }
}
