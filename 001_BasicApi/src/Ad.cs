/*
 * Requests one AdMob smart banner after the splash screen ends, unless the saved RemoveAds
 * preference is set. AdMob events are handled only while the component is enabled, and only a
 * failed load reacts, by printing its message.
 */
using UnityEngine;
using PowerEngine;

public class Ad : MonoBehaviour {

    public static bool isShowingAd;
	public static bool removeAds;

	private void Awake(){
		isShowingAd = false;
		removeAds = PlayerPreferences.GetBool("RemoveAds", false);
    }

    private void OnEnable() {
        AdMob.ReceivedAd += HandleReceivedAd;
        AdMob.FailedToReceiveAd += HandleFailedToReceiveAd;
        AdMob.ShowingOverlay += HandleShowingOverlay;
        AdMob.DismissedOverlay += HandleDismissedOverlay;
        AdMob.LeavingApplication += HandleLeavingApplication;
	}

    private void Start () {}
	
    private void Update () {
		// Checked every frame; isShowingAd becomes true after the first request, so the banner is
		// created once rather than every frame.
		if(!isShowingAd && !SplashScreen.isShowingSplash && !removeAds) {
            AdMob.CreateBannerView("YOUR_AD_UNIT_ID", AdMob.AdSize.SmartBanner, false);
            AdMob.RequestBannerAd(false);
            isShowingAd = true;
        }
	}

    /// <summary>
    /// Mirrors OnEnable so a disabled component gets no AdMob callbacks.
    /// </summary>
    private void OnDisable() {
        AdMob.ReceivedAd -= HandleReceivedAd;
        AdMob.FailedToReceiveAd -= HandleFailedToReceiveAd;
        AdMob.ShowingOverlay -= HandleShowingOverlay;
        AdMob.DismissedOverlay -= HandleDismissedOverlay;
        AdMob.LeavingApplication -= HandleLeavingApplication;
    }

    public void HandleReceivedAd() {}

    public void HandleFailedToReceiveAd(string message) {
        print(message);
    }

    public void HandleShowingOverlay() {}

    public void HandleDismissedOverlay() {}

    public void HandleLeavingApplication() {}
}
