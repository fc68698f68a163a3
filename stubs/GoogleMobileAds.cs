// Stand-in for the Google Mobile Ads Unity plugin: not Google's code. No network and no ad shown:
// an ad loads at once (or fails, where a test has set AdsHost.fill to false) and Show plays its events
// (a rewarded video closed before its end, where a test has set AdsHost.finish to false, gives no reward).
// AdsHost is not in the plugin: it is the switches and reset that the tests use.
using System;

namespace GoogleMobileAds.Api
{
    public static class AdsHost
    {
        public static bool fill = true, finish = true;

        public static void Reset()
        {
            fill = true;
            finish = true;
            RewardBasedVideoAd.instance = null;
        }

        internal static bool Load(object ad, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed)
        {
            if (fill)
            {
                // The plugin raises these events later, as the ad loads and plays; in this stub
                // they all fire within LoadAd or Show, in order.
                loaded?.Invoke(ad, EventArgs.Empty);
            }
            else
            {
                failed?.Invoke(ad, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
            return fill;
        }
    }

    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        bool loaded;

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = AdsHost.Load(this, OnAdLoaded, OnAdFailedToLoad);
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                if (AdsHost.finish)
                {
                    OnAdRewarded?.Invoke(this, new Reward());
                }
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            loaded = AdsHost.Load(this, OnAdLoaded, OnAdFailedToLoad);
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
