using System;
using UnityEngine;

/// <summary>
/// Limits free gift ads to three before a wait of at least one full day.
/// </summary>
public class TimeManager : MonoBehaviour
{
    static DateTime TimeNow;
    static TimeSpan timeSpan;
    static DateTime TimeBefore;
    public static bool CanShowFreeGiftAd(bool increment) 
    {
        // While fewer than three are used, an ad is allowed and, when increment is true, counted.
        if (PlayerPrefsManager.GetDailyRewardsCount() < 3)
        {
            //If by any reason user just closed the ad or video is not available call it and assume that user has watched the video.
            if (increment) 
            {
                PlayerPrefsManager.SetDailyRewardsCount(PlayerPrefsManager.GetDailyRewardsCount() + 1);
            }

            //Setting the Current Date for first Time
            if (PlayerPrefsManager.GetDailyRewardsCount() == 1)
                PlayerPrefsManager.SetCurrentDate(DateTime.Now.ToString());

            return true;
        }

        TimeNow = DateTime.Now;
        // The date is written with DateTime.ToString and read with DateTime.Parse, both under the
        // current culture.
        TimeBefore = DateTime.Parse(PlayerPrefsManager.GetCurrentDate());
        timeSpan = TimeNow - TimeBefore;

        // TimeSpan.Days counts whole days, so 23 hours 59 minutes still gives 0 and the ad stays
        // blocked.
        if (timeSpan.Days >= 1)
        {
            PlayerPrefsManager.SetCurrentDate(DateTime.Now.ToString());
            PlayerPrefsManager.SetDailyRewardsCount(increment ? 1 : 0);
            return true;
        }
        else
        {
            return false;
        }
    }
}
