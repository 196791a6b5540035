/// <summary>
/// Interstitial between scenes; levelName is the scene the player is leaving for.
/// </summary>
public class AdScript : Singleton<AdScript>
{
    public string levelName;

    public void showInterstitialAd()
    {
        Singleton<ads>.instance.ShowInterstitial();
    }
}
