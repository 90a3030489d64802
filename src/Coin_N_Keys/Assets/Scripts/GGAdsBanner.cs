/*
 * Creates a bottom-anchored smart-size banner ad in Awake from the ad unit id in baner. It exposes
 * the banner through a static instance so other code can call Show and Hide, and it hides and
 * destroys the banner in OnDestroy.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GGAdsBanner : MonoBehaviour
{
    public static GGAdsBanner instance;
    BannerView bannerView;
    public string baner;

    private void Awake()
    {
        instance = this;
        RequestBanner();
    }
    public void HideBanner()
    {
        bannerView.Hide();
    }
    public void ShowBanner()
    {
        bannerView.Show();
    }
    AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }
    void OnDestroy()
    {
        bannerView.Hide();
        bannerView.Destroy() ;
    }
    public void RequestBanner()
    {
        bannerView = new BannerView(baner, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(CreateAdRequest());
 
    }
}
