/*
 * Checks what the ship picks up and what the level drops on a schedule: stars counted and saved,
 * missed stars going back to their pool, bullet power-ups changing guns up to a timed laser, a
 * shield lasting by its upgrade, a special pick-up adding rocket launchers, and when asteroids and
 * pick-ups appear. DropOnShip creates a prefab at the ship's position, so the pick-up is collected
 * within the next short wait.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests : Play
{
    static GameObject Ship => Find("Ship");

    static void DropOnShip(GameObject prefab) => Object.Instantiate(prefab, Ship.transform.position, Quaternion.identity);

    [Fact]
    public void StarsTheShipTakesCountUpAndAreSaved()
    {
        StartLevel("level1");
        Do("wait 1");
        for (int i = 0; i < 3; i++) enemyPool.Instance.spawnFromPool("Stars", Ship.transform.position, Quaternion.identity);
        string log = Do("wait 0.05");
        // Three stars taken in one step log the coin sound once, marked x3.
        Assert.Contains("sound: coin  (x3)", log);
        Assert.Equal((3f, 3), (playerenter.points, health.star));
        // Collected stars leave the scene at once; the two texts show the count after one more
        // step.
        Assert.Equal(0, Count("Stars(Clone)"));
        Do("wait 0.05");
        Assert.Equal("3", Find("Points").GetComponent<TextMesh>().text);
        Assert.Equal("3", Find("Stars Count").GetComponent<Text>().text);

        Do("press Pause", "click Replay");
        // Replaying saves the points gathered so far.
        Assert.Equal(3, PlayerPrefsManager.GetPlayerPoints());
    }

    [Fact]
    public void StarsTheShipMissesDriftDownAndGoBackToThePool()
    {
        StartLevel("level1");
        Do("wait 1");
        var star = enemyPool.Instance.spawnFromPool("Stars", new Vector3(3, -7), Quaternion.identity);
        Do("wait 0.5");
        // A missed star keeps falling, then goes back to its pool within another second without
        // scoring.
        Assert.True(star.transform.position.y < -7);
        Do("wait 1");
        Assert.False(star.activeSelf);
        Assert.Equal(0, playerenter.points);
    }

    [Fact]
    public void BulletPowerUpsSwitchTheGunsAndTheFourthStartsTheLaser()
    {
        StartLevel("level1");
        Do("wait 1");
        var pickups = The<powerups>();
        DropOnShip(pickups.bulletpower);
        Assert.Contains("sound: power-up", Do("wait 0.05"));
        // The first power-up swaps gun 1 for gun 2 and raises the gun count to 2.
        Assert.Equal((2, false, true), (dragobject.count, Find("Gun 1") != null, Find("Gun 2") != null));
        Assert.Null(Find("Bullet Power(Clone)"));
        DropOnShip(pickups.bulletpower);
        Do("wait 0.05");
        Assert.NotNull(Find("Gun 3"));
        Do("wait 0.5");
        // Gun 3 fires rockets.
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("rocket"));
        Assert.Null(Find("Laser(Clone)"));
        DropOnShip(pickups.bulletpower);
        Do("wait 0.2");
        // Another power-up while on gun 3 starts the laser instead of a further gun; the count
        // stays 3 and the laser is gone within five seconds.
        Assert.NotNull(Find("Laser(Clone)"));
        Assert.Equal(3, dragobject.count);
        Do("wait 5");
        Assert.Null(Find("Laser(Clone)"));
    }

    [Theory]
    [InlineData(0, 10)]
    [InlineData(1, 15)]
    public void TheShieldPickUpShieldsTheShip(int upgrade, float seconds)
    {
        // Shield upgrade 0 lasts 10 seconds and upgrade 1 lasts 15.
        PlayerPrefs.SetInt("shieldtime", upgrade);
        StartLevel("level1");
        Do("wait 1");
        DropOnShip(The<powerups>().sheildpower);
        // Moving the ship checks that the shield follows it.
        Do("wait 0.1", "drag 0 -6", "drag 2 -4", "wait 1");
        Assert.Equal(Ship.transform.position, Find("Shield(Clone)").transform.position);
        // Counting from the drop for upgrade 0: 0.1 + 1 + 8.5 = 9.6 seconds in the shield is still
        // up, and at 10.1 it is gone.
        Do("wait " + (seconds - 1.5f));
        Assert.NotNull(Find("Shield(Clone)"));
        Do("wait 0.5");
        Assert.Null(Find("Shield(Clone)"));
    }

    /// <summary>The rockets are copies of the third gun, so they fire while that gun is the one in use.</summary>
    [Fact]
    public void TheSpecialPickUpFiresTwentyRocketLaunchers()
    {
        StartLevel("level1");
        Do("wait 1");
        var pickups = The<powerups>();
        DropOnShip(pickups.bulletpower);
        DropOnShip(pickups.bulletpower);
        Do("wait 0.05");
        // Two power-ups first put the ship on gun 3.
        DropOnShip(pickups.incbulletpowerup);
        Do("wait 5.1");
        // Ten launchers after 5.1 seconds and twenty after about ten.
        Assert.Equal(10, Count("Gun 3(Clone)"));
        Do("wait 5");
        Assert.Equal(20, Count("Gun 3(Clone)"));
        // At least one rocket flies at an angle.
        Assert.Contains(GameObject.FindGameObjectsWithTag("rocket"), r => r.transform.rotation.z != 0);
    }

    [Fact]
    public void PickUpsAndAsteroidsComeOnTheirSchedule()
    {
        StartLevel("level1");
        Do("wait 1");
        // Disabling the ship's collider keeps it from catching the pick-ups the test waits for.
        Ship.GetComponent<Collider2D>().enabled = false;
        Do("wait 3.1");
        var asteroid = Find("Asteroid(Clone)");
        Assert.NotNull(asteroid);
        // Three bullet1 hits leave the asteroid alive; a bullet2 hit then destroys it and leaves
        // smoke.
        for (int hit = 1; hit <= 3; hit++) Hit(asteroid, "bullet1");
        Assert.True(asteroid);
        Hit(asteroid, "bullet2");
        Do("wait 0.05");
        Assert.False(asteroid);
        Assert.NotNull(Find("Smoke(Clone)"));

        Assert.Null(Find("Bullet Power(Clone)"));
        // About 20 seconds into the level a bullet power and another asteroid have appeared, and a
        // further bullet power by about 40.
        Do("wait 16");
        Assert.NotNull(Find("Bullet Power(Clone)"));
        Assert.NotNull(Find("Asteroid(Clone)"));
        Do("wait 20.5");
        Assert.NotNull(Find("Bullet Power(Clone)"));
        // The special pick-up must come within 40 more seconds, by which time at least 60 seconds
        // of unscaled time have passed.
        Assert.NotNull(WaitFor("Special Power(Clone)", 40));
        Assert.True(Time.unscaledTime >= 60);
    }
}
