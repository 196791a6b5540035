/*
 * Wraps the Unity Ads API: Start initializes it with the id supplied by the ads singleton, and the
 * rewarded-video path reports a finished view back to that same singleton.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAds : MonoBehaviour 
{
	void Start () 
	{
		Initialize ();
	}

	private void Initialize()
	{
		InitializeUnityAds ();
	}

	private void InitializeUnityAds()
	{
		// Singleton<ads>.instance must already be set when this Start runs, otherwise this access
		// throws a NullReferenceException.
		Advertisement.Initialize (Singleton<ads>.instance.GetUnityAdId ());
	}

	public void ShowUnityRewardedVideoAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = OnVideoCompleted;
		Advertisement.Show ("rewardedVideo", options);
	}

	public void ShowVideoAd()
    {
		Advertisement.Show();
    }

	void OnVideoCompleted(ShowResult result)
    {
        switch (result)
        {
		case ShowResult.Finished:
		Debug.Log ("The ad was successfully shown.");
			// Only a Finished result grants the reward; Skipped and Failed results only log.
			Singleton<ads>.instance.RewardPlayer ();
                break;
		case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
		case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
            
        }
    }

	 public bool isVideoLoaded()
    {
        if (Advertisement.IsReady())
        {
            return true;
        }
        return false;
    }
}
