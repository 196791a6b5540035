/*
 * Each public call passes a fixed event name to Report, which sends it through Unity Analytics'
 * CustomEvent with one entry, "level", read afresh from PlayerPrefsManager at every call.
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Level events, each reported with the level saved as current.
/// </summary>
public static class AnalyticsManager
{
    public static void LevelStart()
    {
        Report("level_start");
    }

    public static void NextLevel()
    {
        Report("next_level");
    }

    public static void LevelComplete()
    {
        Report("level_complete");
    }

    public static void LevelFail()
    {
        Report("level_fail");
    }

    static void Report(string eventName)
    {
        Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "level", PlayerPrefsManager.GetCurrentLevel() } });
    }
}
