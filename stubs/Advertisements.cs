// Stand-in for the ad network's plug-in (UnityEngine.Advertisements). No ad network can be reached
// here: once initialised an ad is ready, and showing one writes to the log what would be shown and
// reports it as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static string gameId;

        static Advertisement() => Engine.Resetting += () => gameId = null;

        public static void Initialize(string appId)
        {
            gameId = appId;
            Debug.Log("ads: initialised with id " + appId);
        }

        public static bool IsReady() => gameId != null;

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Debug.Log("ads: showing " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
