/*
 * Checks the level-select screen: the level it opens on for a medal total, that a level short of
 * its medals can't be played, how the difficulty buttons unlock by a stored tier, and that
 * reaching a new level stores easy for it. Shown reads the level number label, so every check of
 * the current level goes through that text.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Play
{
    static string Shown => The<LevelSelect>().levelNumber.text;

    [Fact]
    public void PlayStartsTheChosenLevel()
    {
        PlayerPrefsManager.SetPlayerMedals(1);
        Start("levelselect");
        // One medal reaches level 2, so the screen opens there with Play usable.
        Assert.Equal("2", Shown);
        Assert.True(Usable("Play"));
        Do("press Left");
        Assert.Equal("1", Shown);
        Assert.NotNull(Find("Level 1"));
        Do("press Play");
        Assert.Equal("level1", Engine.sceneName);
        Assert.Equal(1, PlayerPrefsManager.GetCurrentLevel());
        // Play also logs a level_start analytics event carrying the level number.
        Assert.Contains(Analytics.events, e => e.name == "level_start" && (int)e.values["level"] == 1);
    }

    /// <summary>
    /// The rows place the step from level 3 to level 4 between 4 and 5 medals, and level 10 at 30.
    /// </summary>
    [Theory]
    [InlineData(0, "1")]
    [InlineData(4, "3")]
    [InlineData(5, "4")]
    [InlineData(26, "9")]
    [InlineData(30, "10")]
    public void OpensOnTheFurthestLevelTheMedalsReach(int medals, string level)
    {
        PlayerPrefsManager.SetPlayerMedals(medals);
        Start("levelselect");
        Assert.Equal(level, Shown);
    }

    [Fact]
    public void ALevelShortOfItsMedalsCannotBePlayed()
    {
        Start("levelselect");
        // With no medals level 2 is shown but locked, and pressing Play reports it can't be used.
        Do("press Right");
        Assert.Equal("2", Shown);
        Assert.False(Usable("Play"));
        Assert.Contains("'Play' can't be used now", Do("press Play"));
        Assert.NotNull(Find("Lock 2"));
        // Twelve presses past level 2 stop at 10, so the selector holds at the last level.
        for (int i = 0; i < 12; i++) Do("press Right");
        Assert.Equal("10", Shown);
        Do("press Back");
        Assert.Equal("menu", Engine.sceneName);
    }

    [Theory]
    [InlineData(1, true, false, false, "easy")]
    [InlineData(2, true, true, false, "medium")]
    [InlineData(4, true, true, true, "hard")]
    public void DifficultyButtonsUnlockByTheStoredTier(int tier, bool easy, bool medium, bool hard, string chosen)
    {
        // Tier 1 enables only easy, 2 adds medium and 4 adds hard; the highest usable difficulty
        // is preselected and its selector shown.
        PlayerPrefsManager.SetLevelDifficulty(1, tier);
        Start("levelselect");
        Assert.Equal((easy, medium, hard), (Usable("Easy"), Usable("Medium"), Usable("Hard")));
        Assert.Equal(chosen, PlayerPrefsManager.GetDifficulty());
        // Builds the selector's name from the difficulty, so medium becomes Medium Selector.
        Assert.NotNull(Find(char.ToUpper(chosen[0]) + chosen.Substring(1) + " Selector"));
        Do("press Easy");
        Assert.Equal("easy", PlayerPrefsManager.GetDifficulty());
    }

    [Fact]
    public void ANewlyReachedLevelOpensOnEasy()
    {
        PlayerPrefsManager.SetPlayerMedals(2);
        Start("levelselect");
        // Opening with 2 medals stores tier 1 for level 3 and leaves level 4 at 0.
        Assert.Equal(1, PlayerPrefsManager.GetLevelDifficulty(3));
        Assert.Equal(0, PlayerPrefsManager.GetLevelDifficulty(4));
        Assert.True(Usable("Play"));
    }
}
