/*
 * Stores and reads the game's persistent values through Unity's PlayerPrefs, each under one fixed
 * string key, so they survive restarts. Most methods are one-line get/set pairs over a single key.
 * The per-level difficulty pair uses a switch to map levels 1 to 10 onto ten separate keys.
 * SetPlayerPoints adds to the stored balance rather than replacing it, and SetPlayerMedals refuses
 * writes once the stored count is 30 or more. TimeManager drives the daily reward count and date
 * keys through these methods.
 */
using UnityEngine;

public static class PlayerPrefsManager
{
    const string playerMedals = "playerMedals";
    /// <summary>
    /// The literal "point" is also read and written directly by ShipSelect, Upgrades and
    /// selectionarrows, so this key must stay the same string for them to share one balance.
    /// </summary>
    const string playerPoints = "point";
    const string currentLevelKey = "CurrentLevel";
    const string lastSceneKey = "LastScene";
    const string Current_Date = "current_date";
    const string Daily_Reward_Count = "daily_reward_count";
    const string Player_Count = "player_count";
    const string Level_Difficulty = "difficulty";
    const string LEVEL_ONE_DIFFICULTY = "level_one_difficulty";
    const string LEVEL_TWO_DIFFICULTY = "level_two_difficulty";
    const string LEVEL_THREE_DIFFICULTY = "level_three_difficulty";
    const string LEVEL_FOUR_DIFFICULTY = "level_four_difficulty";
    const string LEVEL_FIVE_DIFFICULTY = "level_five_difficulty";
    const string LEVEL_SIX_DIFFICULTY = "level_six_difficulty";
    const string LEVEL_SEVEN_DIFFICULTY = "level_seven_difficulty";
    const string LEVEL_EIGHT_DIFFICULTY = "level_eight_difficulty";
    const string LEVEL_NINE_DIFFICULTY = "level_nine_difficulty";
    const string LEVEL_TEN_DIFFICULTY = "level_ten_difficulty";

    /// <summary>
    /// Returns the stored difficulty for levels 1 to 10. A level that was never set reads as 1 for
    /// level one and 0 for the others. Any number outside 1 to 10, such as 0 or 11, returns 0
    /// without touching storage.
    /// </summary>
    public static int GetLevelDifficulty(int levelNumber)
    {
        switch (levelNumber)
        {
            case 1:
                return PlayerPrefs.GetInt(LEVEL_ONE_DIFFICULTY, 1);

            case 2:
                return PlayerPrefs.GetInt(LEVEL_TWO_DIFFICULTY, 0);

            case 3:
                return PlayerPrefs.GetInt(LEVEL_THREE_DIFFICULTY, 0);

            case 4:
                return PlayerPrefs.GetInt(LEVEL_FOUR_DIFFICULTY, 0);

            case 5:
                return PlayerPrefs.GetInt(LEVEL_FIVE_DIFFICULTY, 0);

            case 6:
                return PlayerPrefs.GetInt(LEVEL_SIX_DIFFICULTY, 0);

            case 7:
                return PlayerPrefs.GetInt(LEVEL_SEVEN_DIFFICULTY, 0);

            case 8:
                return PlayerPrefs.GetInt(LEVEL_EIGHT_DIFFICULTY, 0);

            case 9:
                return PlayerPrefs.GetInt(LEVEL_NINE_DIFFICULTY, 0);

            case 10:
                return PlayerPrefs.GetInt(LEVEL_TEN_DIFFICULTY, 0);
        }

        return 0;
    }
    /// <summary>
    /// Writes only for levels 1 to 10. Any other level number matches no case, so nothing is stored
    /// and GetLevelDifficulty keeps returning 0 for it.
    /// </summary>
    public static void SetLevelDifficulty(int levelNumber, int difficulty)
    {
        switch (levelNumber)
        {
            case 1:
                PlayerPrefs.SetInt(LEVEL_ONE_DIFFICULTY, difficulty);
                break;

            case 2:
                PlayerPrefs.SetInt(LEVEL_TWO_DIFFICULTY, difficulty);
                break;

            case 3:
                PlayerPrefs.SetInt(LEVEL_THREE_DIFFICULTY, difficulty);
                break;

            case 4:
                PlayerPrefs.SetInt(LEVEL_FOUR_DIFFICULTY, difficulty);
                break;

            case 5:
                PlayerPrefs.SetInt(LEVEL_FIVE_DIFFICULTY, difficulty);
                break;

            case 6:
                PlayerPrefs.SetInt(LEVEL_SIX_DIFFICULTY, difficulty);
                break;

            case 7:
                PlayerPrefs.SetInt(LEVEL_SEVEN_DIFFICULTY, difficulty);
                break;

            case 8:
                PlayerPrefs.SetInt(LEVEL_EIGHT_DIFFICULTY, difficulty);
                break;

            case 9:
                PlayerPrefs.SetInt(LEVEL_NINE_DIFFICULTY, difficulty);
                break;

            case 10:
                PlayerPrefs.SetInt(LEVEL_TEN_DIFFICULTY, difficulty);
                break;
        }
    }

    public static void SetDifficulty(string difficulty)
    {
        PlayerPrefs.SetString(Level_Difficulty, difficulty);
    }

    public static string GetDifficulty()
    {
        return PlayerPrefs.GetString(Level_Difficulty);
    }

    public static void SetPlayerCount(int value)
    {
        PlayerPrefs.SetInt(Player_Count, value);
    }

    public static int GetPlayerCount()
    {
        return PlayerPrefs.GetInt(Player_Count);
    }
    public static void SetDailyRewardsCount(int value)
    {
        PlayerPrefs.SetInt(Daily_Reward_Count, value);
    }

    public static int GetDailyRewardsCount()
    {
        return PlayerPrefs.GetInt(Daily_Reward_Count, 0); // Return 0 Initially
    }

    public static void SetCurrentDate(string dateTime)
    {
        PlayerPrefs.SetString(Current_Date, dateTime);
    }

    public static string GetCurrentDate()
    {
        return PlayerPrefs.GetString(Current_Date, string.Empty);
    }
    /// <summary>
    /// Adds to the stored balance instead of overwriting it: with 200 stored, SetPlayerPoints(50)
    /// stores 250, and a negative argument lowers the balance.
    /// </summary>
    public static void SetPlayerPoints(float points)
    {
        points += PlayerPrefs.GetFloat(playerPoints);
        PlayerPrefs.SetFloat(playerPoints, points);
    }
    public static float GetPlayerPoints()
    {
        return PlayerPrefs.GetFloat(playerPoints);
    }

    /// <summary>
    /// The limit test looks at the value already stored, not the new one. With 29 stored,
    /// SetPlayerMedals(40) still writes 40; after that, every further call is only logged and
    /// ignored, even one with a lower value.
    /// </summary>
    public static void SetPlayerMedals(int medals)
    {
        if (PlayerPrefs.GetInt(playerMedals) >= 30)
        {
            Debug.Log("Limit Reached");
        }
        else
        {
            PlayerPrefs.SetInt(playerMedals, medals);
        }
    }
    public static int GetPlayerMedals()
    {
        return PlayerPrefs.GetInt(playerMedals);
    }

    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt(currentLevelKey);
    }

    public static void SetCurrentLevel(int levelNo)
    {
        PlayerPrefs.SetInt(currentLevelKey, levelNo);
    }
    public static string GetlastSceneName()
    {
        return (PlayerPrefs.GetString(lastSceneKey));
    }
    public static void SetlastSceneName(string SceneName)
    {
        PlayerPrefs.SetString(lastSceneKey, SceneName);
    }

}
