// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown; what would show is printed.
// Show(placementId, ShowOptions) answers its resultCallback with Finished, as Unity Ads does in its test mode.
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
        public static void Show(string placementId)
        {
            Debug.Log("[Ads] would show " + placementId);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static void Show(string placementId)
            {
                Debug.Log("[Ads] would show banner " + placementId);
            }

            public static void Hide()
            {
                Debug.Log("[Ads] would hide banner");
            }
        }
    }
}
