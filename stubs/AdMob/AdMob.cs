// Stand-in for the AdMob banner service: no ad is fetched; a requested banner is simply received and
// shown, and its height is derived from the screen.
using System;

public static class AdMob
{
	public enum AdSize { SmartBanner }

	public static event Action ReceivedAd;
	public static event Action<string> FailedToReceiveAd;
	public static event Action ShowingOverlay;
	public static event Action DismissedOverlay;
	public static event Action LeavingApplication;

	static bool created;
	public static bool isShowingAd;
	public static float adHeight;

	public static void CreateBannerView(string adUnitId, AdSize size, bool positionAtTop)
	{
		created = true;
		adHeight = UnityEngine.Screen.height / 12;
	}

	public static void RequestBannerAd(bool isTesting)
	{
		if (!created) return;
		if (ReceivedAd != null) ReceivedAd();
		ShowBannerView();
	}

	public static void ShowBannerView() { isShowingAd = created; }

	public static void HideBannerView() { isShowingAd = false; }
}
