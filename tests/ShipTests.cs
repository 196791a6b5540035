/*
 * Tests the player ship: spawning the saved ship, firing and following a drag within bounds,
 * health lost by difficulty after three protected seconds, and the order of lives: a spare life,
 * then an extra-life ad offer, then game over. Crash sends two enemy collisions to empty the
 * ship's health on easy, so it needs the ship past its safe seconds.
 */
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class ShipTests : Play
{
    static Vector3 ShipAt => Find("Ship").transform.position;

    /// <summary>Two collisions on easy: 50 - 30 - 30.</summary>
    void Crash()
    {
        Hit(Find("Ship"), "enemy");
        Hit(Find("Ship"), "enemy");
        Do("wait 0.05");
    }

    [Fact]
    public void TheSavedShipAppearsFiresAndFollowsTheFinger()
    {
        // The stored name picks which ship prefab is spawned.
        PlayerPrefs.SetString("playername", "Player 2");
        StartLevel("level1");
        Do("wait 0.6");
        Assert.NotNull(Find("Player 2(Clone)"));
        Assert.Equal(new Vector3(0, -6), ShipAt);
        Do("wait 0.5");
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("bullet1"));

        Do("drag 0 -6", "drag 2 -3", "wait 1");
        Assert.Equal(2, ShipAt.x, 3);
        Assert.Equal(-3, ShipAt.y, 3);
        Do("drag 20 20", "wait 3");
        // A drag far off screen stops at the bounds x 3.5 and y 7.
        Assert.Equal((3.5f, 7f), (ShipAt.x, ShipAt.y));
        Do("release", "drag -2 0", "wait 1");
        // A drag that doesn't start on the ship leaves it where it is.
        Assert.Equal((3.5f, 7f), (ShipAt.x, ShipAt.y));

        var mover = new GameObject("Mover").AddComponent<playermove>();
        Do("drag -1 0", "wait 0.1");
        // A bare playermove follows the drag to x -1 and sits at y 1.6 after 0.1 seconds.
        Assert.Equal((-1f, 1.6f), ((float)System.Math.Round(mover.transform.position.x, 3), (float)System.Math.Round(mover.transform.position.y, 3)));
    }

    [Theory]
    [InlineData("easy", 20f, "40%")]
    [InlineData("medium", 12.5f, "25%")]
    [InlineData("hard", 5f, "10%")]
    [InlineData("null", 20f, "40%")]
    public void HitsTakeHealthScaledByDifficultyAfterThreeSafeSeconds(string difficulty, float left, string shown)
    {
        StartLevel("level1", difficulty);
        Do("wait 0.6");
        var ship = Find("Ship");
        Hit(ship, "enemy");
        // A hit within the first three seconds does no damage; health stays 50.
        Assert.Equal(50, dragobject.playerhealth);
        Do("wait 3");
        Hit(ship, "enemy");
        // Easy leaves 20 (40%), medium 12.5 (25%), hard 5 (10%), and the null difficulty acts as
        // easy.
        Assert.Equal(left, dragobject.playerhealth);
        Assert.Equal(shown, Find("Health Text").GetComponent<TextMesh>().text);
        var shot = Hit(ship, "enemybullet1");
        // An enemy bullet does a third of the collision damage: on medium 37.5 / 3 = 12.5 leaves
        // 0, on hard 15 leaves -10.
        float after = left - 10 * (50 - left) / 30;
        Assert.Equal(after, dragobject.playerhealth);
        Assert.False(shot.activeSelf);
        Do("wait 0.05");
        // Only health at or below zero blows the ship up.
        Assert.Equal(after <= 0, Find("Ship Explosion(Clone)") != null);
        Do("wait 2");
        Assert.Null(Find("Health Text"));
    }

    [Fact]
    public void TheSpareLifeThenTheExtraLifeAdThenGameOver()
    {
        StartLevel("level1");
        Do("wait 3.6");
        Crash();
        // The first crash spends the spare life: the explosion shows, a new ship comes 0.6 seconds
        // later and the Life 2 icon is gone.
        Assert.Null(Find("Ship"));
        Assert.NotNull(Find("Ship Explosion(Clone)"));
        Do("wait 0.6");
        Assert.NotNull(Find("Ship"));
        Assert.Null(Find("Life 2"));

        Do("wait 3");
        Crash();
        Assert.NotNull(Find("Extra Life Yes"));
        // The second crash offers an extra life with time slowed to 0.01.
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Contains("ads: showing rewardedVideo", Do("press Extra Life Yes"));
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("Extra Life"));
        Do("wait 0.6");
        Assert.NotNull(Find("Ship"));

        // Up to two more crashes reach game over.
        for (int life = 0; life < 2 && Find("Game Over(Clone)") == null; life++)
        {
            Do("wait 3.6");
            Crash();
            Do("wait 0.6");
        }
        Assert.NotNull(Find("Game Over(Clone)"));
        Assert.Null(Find("Extra Life Yes"));
        Assert.Contains(Analytics.events, e => e.name == "level_fail");
        Do("wait 3");
        Assert.Null(Find("Canvas"));
        // Three seconds after game over the canvas is gone and time is stopped.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SayingNoToTheExtraLifeEndsTheGame()
    {
        StartLevel("level1");
        for (int life = 0; life < 2; life++)
        {
            Do("wait 3.6");
            Crash();
            Do("wait 0.6");
        }
        // Declining the offer sets time back to 1 and shows game over at once.
        Do("press Extra Life No");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("Game Over(Clone)"));
        Do("click Game Over Menu");
        Assert.Equal("levelselect", Engine.sceneName);
        Assert.Equal(1, Time.timeScale);
    }
}
