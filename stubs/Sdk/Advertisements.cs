// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is shown; what would show is printed.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId)
        {
            Debug.Log("[Ads] would show " + placementId);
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
