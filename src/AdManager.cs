/*
 * Keeps one persistent object that loads a Google Mobile Ads interstitial and a rewarded video at
 * startup and shows them on request. Awake enforces a single instance, loads both ads and
 * subscribes the reward handler, whose flag Update reports each frame. ShowInterstitial shows the
 * interstitial when loaded, requests the next one and attaches a close handler that reloads and
 * sets the flags.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    public static AdManager Instance { get; set; }
    public bool InterstitialLoaded;
    public bool IntersititialClosed;
    public bool Givehim;
    private const string InterstitialAdId = "ca-app-pub-0000000000000000/0000000000";
    private const string RewardVideoAdId = "ca-app-pub-0000000000000000/1111111111";
    InterstitialAd interstitialAd;
    RewardBasedVideoAd rewardBasedVideo;
    AdRequest request;
    AdRequest rewardVideoRequest;

    private void Awake()
    {
        if (Instance == null)
        {

            Instance = this;
        }
        else
        {
            // Returning here keeps a duplicate from loading ads or subscribing a second reward
            // handler before it is destroyed.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        interstitialAd = new InterstitialAd(InterstitialAdId);
        request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardVideoRequest = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(rewardVideoRequest, RewardVideoAdId);
        // The reward video object is the shared RewardBasedVideoAd.Instance.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    private void Update()
    {
        if (Givehim == true)
        {
            print("player is rewarded");
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        Givehim = true;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {

    }

    public void ShowRewardVideo()
    {

        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void ShowInterstitial()
    {

        if (interstitialAd.IsLoaded())
        {
            InterstitialLoaded = true;
            interstitialAd.Show();
            print("Interstitial Loaded and Showed");
            request = new AdRequest.Builder().Build();
            interstitialAd.LoadAd(request);

        }
        else
        {
            print("not Loaded yet");

        }

        // Removing before adding leaves exactly one close handler however often this runs.
        interstitialAd.OnAdClosed -= Interstitial_onAdClosed;
        interstitialAd.OnAdClosed += Interstitial_onAdClosed;
    }

    void Interstitial_onAdClosed(object sender, EventArgs e)
    {
        // Reuses the most recently built request to fetch the next interstitial.
        interstitialAd.LoadAd(request);
        print("interstitial is closed");
        InterstitialLoaded = false;
        IntersititialClosed = true;
    }
}
