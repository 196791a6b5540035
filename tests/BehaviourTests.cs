/*
 * Exercises smaller game behaviours through the shared Play helpers: the HUD texts and point bar,
 * background drift under pause, pooled enemy bullets and a pooler that grows, level-select lock
 * icons, cluster bombs, a boss with its warning, and a circling enemy. Each test boots a scene,
 * drives time with Do("wait ...") and spawns or hits objects directly. It then checks active
 * objects by name, so it depends on the scenes' object names and pool keys staying as they are.
 */
using System.Linq;
using BrateLor.ParticleSystems;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BehaviourTests : Play
{
    [Fact]
    public void TheHudShowsPointsScoreEnemiesStarsAndMaxAttacks()
    {
        PlayerPrefs.SetInt("mtcount", 3);
        StartLevel("level1");
        var enemy = WaitFor("one enemy(Clone)");
        Do("wait 0.1");
        // One maxattack hit kills this enemy, which gives the Score 70 and Enemies 1 entries of
        // the HUD line.
        Hit(enemy, "maxattack");
        // A star spawned on the ship is collected at once, which accounts for Points 1 and Stars
        // Count 1.
        enemyPool.Instance.spawnFromPool("Stars", Find("Ship").transform.position, Quaternion.identity);
        Do("wait 0.1");
        Assert.Contains("texts: Points 1, Score 70, Enemies 1, Stars Count 1, Max Attacks 3", Do("show"));
        var bar = Find("Point Bar").transform.position;
        // Rounding to three decimals keeps the bar's position check free of float noise.
        Assert.Equal((-2.133f, 6.928f, 0f), ((float)System.Math.Round(bar.x, 3), (float)System.Math.Round(bar.y, 3), bar.z));
    }

    [Fact]
    public void TheBackgroundDriftsSmoothlyInGameOrRealTime()
    {
        StartLevel("level1");
        var background = Find("Background");
        var seen = new System.Collections.Generic.List<Vector3>();
        // 120 frames give enough samples to check step size, range and variety of the drift.
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Frame();
            seen.Add(background.transform.localPosition);
        }
        // Neighbouring frames may differ by at most 0.02 on x, which is what smooth means here.
        Assert.All(seen.Zip(seen.Skip(1)), step => Assert.InRange(System.Math.Abs(step.First.x - step.Second.x), 0, 0.02));
        Assert.All(seen, p => Assert.InRange(p.x, -0.3f, 0.3f));
        // More than 100 distinct x values out of 120 rule out a background that stands still or
        // jumps between a few spots.
        Assert.True(seen.Select(p => p.x).Distinct().Count() > 100);

        Do("press Pause");
        var paused = background.transform.localPosition;
        Do("wait 0.5");
        Assert.Equal(paused, background.transform.localPosition);
        // With the game paused the drift stops on scaled time; switching the noise to unscaled
        // time makes it move again.
        background.GetComponent<TransformNoise>().unscaledTime = true;
        Do("wait 0.5");
        Assert.NotEqual(paused, background.transform.localPosition);
    }

    [Fact]
    public void EnemyBulletsGoBackToThePoolAndPoolersGrowWhenEmpty()
    {
        StartLevel("level1");
        Do("wait 1");
        // Fired downward from y -7.5, the bullet leaves the screen within a second and should be
        // switched off.
        var shot = enemyPool.Instance.spawnFromPool("enemybullet", new Vector3(3, -7.5f), Quaternion.Euler(0, 0, 180));
        Do("wait 1");
        Assert.False(shot.activeSelf);
        // The pool hands back the very instance that was deactivated, so it is reused rather than
        // copied again.
        Assert.Same(shot, enemyPool.Instance.spawnFromPool("enemybullet", new Vector3(3, 0), Quaternion.identity));

        var pooler = new GameObject("Pooler").AddComponent<objectpooler>();
        pooler.pooledobject = Engine.Prefab("Thing");
        pooler.pooledamount = 2;
        // A short wait lets the pooler start up, filling it with two inactive copies and making it
        // the static current pooler.
        Do("wait 0.02");
        Assert.Same(pooler, objectpooler.current);
        var first = pooler.getpooledobject();
        Assert.False(first.activeSelf);
        first.SetActive(true);
        // With both copies active the next request finds none free, so the pooler must add one.
        pooler.getpooledobject().SetActive(true);
        var grown = pooler.getpooledobject();
        Assert.True(grown.activeSelf);
        // Two starting copies plus the added one make three.
        Assert.Equal(3, pooler.poolobjects.Count);
    }

    [Fact]
    public void SmallBehavioursDoWhatTheirCommentsSay()
    {
        // A stored level of 3 unlocks icons up to 3 and leaves 4 locked.
        PlayerPrefs.SetInt("level", 3);
        Start("levelselect");
        Assert.Null(Find("Icon Lock 3"));
        Assert.NotNull(Find("Icon Lock 4"));
        Assert.Equal(Color.white, Find("Level Icon 3").GetComponent<Renderer>().material.color);

        StartLevel("level3");
        Do("wait 1");
        var bomb = enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector3(3, 6), Quaternion.identity);
        Do("wait 2");
        // Two seconds on, the bomb is still live and lower than where it started; one more second
        // and it has gone back to its pool.
        Assert.True(bomb.activeSelf && bomb.transform.position.y < 6);
        Do("wait 1");
        Assert.False(bomb.activeSelf);
        var turned = enemyPool.Instance.spawnFromPool("cluster_bomb_0", new Vector3(-3, 6), Quaternion.Euler(0, 0, 90));
        Do("wait 1");
        // Turned by 90 degrees, the bomb moves along x instead, keeping y within 0.01 of 6.
        Assert.True(turned.transform.position.x > -2 && System.Math.Abs(turned.transform.position.y - 6) < 0.01);

        var spawner = The<enemyspawner3>();
        var boss = Object.Instantiate(spawner.enemy1[12], new Vector3(0, 5), Quaternion.identity);
        var warning = Object.Instantiate(spawner.enemy1[11], new Vector3(0, 5), Quaternion.identity);
        // The boss must end at sorting order 5, and the warning must destroy itself between 3.4
        // and 3.6 seconds.
        Do("wait 3.4");
        Assert.Equal(5, boss.GetComponent<Renderer>().sortingOrder);
        // A destroyed Unity object converts to false, so these two lines time the warning's
        // removal.
        Assert.True(warning);
        Do("wait 0.2");
        Assert.False(warning);

        StartLevel("level1");
        var circler = Object.Instantiate(The<enemyspawn>().enemy1[7], new Vector3(0, 9), Quaternion.identity);
        Do("wait 1");
        var at = circler.transform.position;
        // One second after spawning, the circling enemy is 4 units from the world origin, to three
        // decimals.
        Assert.Equal(4, System.Math.Sqrt(at.x * at.x + at.y * at.y), 3);
    }
}
