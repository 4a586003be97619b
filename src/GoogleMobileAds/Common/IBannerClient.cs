/*
 * Defines the contract a platform banner implementation fulfils: create a view with an ad unit,
 * size and position, load requests into it, show, hide or destroy it, and raise five events for
 * load, failure, opening, closing and leaving.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using System.Runtime.CompilerServices;
    using GoogleMobileAds.Api;

    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
