using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the interstitial ad that UIController asks for on every third retry.
/// </summary>
public class adManager : MonoBehaviour
{

    public void showInterstitialAd()
    {
        // "video" is the ads service's skippable interstitial placement.
        Advertisement.Show("video");
    }
}
