// Stand-in for the AdmobVNTIS AdMob plug-in (ad plug-in, plain): banner and interstitial calls are recorded for the host to read.
public static class AdmobVNTIS {
	// Host-readable: whether the banner is up, and how often it was asked to show or hide.
	public static bool BannerShown;
	public static int BannerShowCalls, BannerHideCalls;

	public static void _showBanner() { BannerShown = true; BannerShowCalls++; }
	public static void _hideBanner() { BannerShown = false; BannerHideCalls++; }
}

public static class AdmobVNTIS_Interstitial {
	// Host-readable: whether an interstitial is loaded and waiting, and how often one was loaded or shown.
	public static bool Loaded;
	public static int LoadCalls, ShowCalls;

	public static void _loadInterstitialAd() { Loaded = true; LoadCalls++; }
	public static void _showInterstitial() { Loaded = false; ShowCalls++; }
}
