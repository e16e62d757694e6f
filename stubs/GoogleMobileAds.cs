// Stand-in for Google Mobile Ads, the ad service: a plain stand-in that loads nothing from a network.
// Show and Hide print a line, so that a run shows when an ad would appear.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show() { System.Console.WriteLine("ad: banner shown"); }

        public void Hide() { System.Console.WriteLine("ad: banner hidden"); }

        public void Destroy() { }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show() { System.Console.WriteLine("ad: interstitial shown"); }

        public void Destroy() { loaded = false; }
    }
}
