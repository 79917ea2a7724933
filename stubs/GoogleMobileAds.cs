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
        readonly Ad ad = new Ad("interstitial");
        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            ad.Load(adUnitId);
        }

        public bool IsLoaded()
        {
            return ad.loaded;
        }

        public void Show()
        {
            ad.Show(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        readonly Ad ad = new Ad("reward video");

        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            ad.Load(adUnitId);
        }

        public bool IsLoaded()
        {
            return ad.loaded;
        }

        public void Show()
        {
            ad.Show(() => OnAdRewarded?.Invoke(this, new Reward()));
        }
    }

    /// <summary>
    /// What both kinds of ad do: a request loads at the next frame, and a loaded ad is shown once
    /// and answered by the user at the next frame.
    /// </summary>
    class Ad
    {
        readonly string kind;
        internal bool loaded;

        internal Ad(string kind)
        {
            this.kind = kind;
        }

        internal void Load(string adUnitId)
        {
            Console.WriteLine("[ads] " + kind + " requested: " + adUnitId);
            Engine.Post(() => loaded = true);
        }

        internal void Show(Action userAnswer)
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ads] " + kind + " shown");
                Engine.Post(userAnswer);
            }
        }
    }
}
