// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or played;
// showing one prints that the interstitial ad was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Debug.Log($"Interstitial ad shown ({placementId})");
    }
}
