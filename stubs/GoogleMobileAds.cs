// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached. A banner keeps its
// state: its id, size and place, whether an ad was loaded, and whether it is shown or destroyed.
namespace GoogleMobileAds.Api
{
    public enum AdSize { SmartBanner }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        public static BannerView last;
        public readonly string adUnitId;
        public readonly AdSize size;
        public readonly AdPosition position;
        public bool loaded, shown, destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size;
            this.position = position;
            last = this;
        }

        public void LoadAd(AdRequest request) { loaded = true; shown = true; }
        public void Show() { shown = true; }
        public void Hide() { shown = false; }
        public void Destroy() { destroyed = true; }
    }
}
