// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service that can't be had
// here: no network and no real ads. A request loads its ad at the next frame, as the network's
// answer would come; Show shows a loaded ad once, and at the next frame the user closes the
// interstitial (OnAdClosed) or has watched the video to its end (OnAdRewarded).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("[ads] interstitial requested: " + adUnitId);
            Engine.Post(() => loaded = true);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ads] interstitial shown");
                Engine.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            }
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Console.WriteLine("[ads] reward video requested: " + adUnitId);
            Engine.Post(() => loaded = true);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ads] reward video shown");
                Engine.Post(() => OnAdRewarded?.Invoke(this, new Reward()));
            }
        }
    }
}
