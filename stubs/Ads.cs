// Stand-ins for the two ad services that src/ calls; neither shows or loads an ad. AdsManager (banner and
// interstitial) records what would show; StartApp's back handler answers false, as when it has no ad to show.
public static class AdsManager
{
    public static bool bannerShown, interstitialShown;
    public static void ShowBanner() => bannerShown = true;
    public static void ShowAdmobInterstitial() => interstitialShown = true;
    public static void HideBanner() => bannerShown = false;
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static bool adLoaded;
        public static void loadAd() => adLoaded = true;
        public static bool onBackPressed(string gameObjectName) => false;
    }
}
