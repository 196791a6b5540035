using UnityEngine;

/// <summary>
/// Shows ads through the UnityAds component beside it. adsType says what the rewarded video being
/// shown is for; only the extra life is granted here.
/// </summary>
public class ads : Singleton<ads>
{
    public const int extraLife = 1;
    public string unityAdId;
    public int adsType;

    public string GetUnityAdId()
    {
        return unityAdId;
    }

    public bool IsVideoAdAvailable()
    {
        return GetComponent<UnityAds>().isVideoLoaded();
    }

    public void ShowInterstitial()
    {
        GetComponent<UnityAds>().ShowVideoAd();
    }

    public void ExtraLifeAd()
    {
        adsType = extraLife;
        GetComponent<UnityAds>().ShowUnityRewardedVideoAd();
    }

    /// <summary>
    /// Called for a video watched to the end: the extra life resumes play and spawns a new ship.
    /// </summary>
    public void RewardPlayer()
    {
        if (adsType == extraLife)
        {
            adsType = 0;
            Time.timeScale = 1;
            Singleton<BackButton>.instance.disable = false;
            FindObjectOfType<playerenter>().ExtraLife();
        }
    }
}
