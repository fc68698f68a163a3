/*
 * Connects the continue screen to the Google Mobile Ads SDK: a rewarded video that grants a
 * respawn and an interstitial shown on the way to the main menu. Start initializes the SDK,
 * subscribes to the rewarded video's events and requests both ads. The SDK callbacks set the
 * loaded and rewarded flags that ShowAd, ShowExitAd and the close handlers check. Every path ends
 * in a call on cont_scr: Respawn after a rewarded close, ExitToMainMenu after or in place of the
 * interstitial, and disabling the watch-ad button on failure or close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private RewardBasedVideoAd rewardBasedVideo;
    public ContinueScript cont_scr;
    private InterstitialAd interstitial;
    /// <summary>
    /// Not read or written elsewhere in this class.
    /// </summary>
    public static int advertcount = 0;

    public bool IsRewardVideoLoaded, IsinterstitialAdLoaded, IsRewarded;


    private string appId = "YOUR_ADMOB_APP_ID";

    private string RewardVideoID = "YOUR_REWARDED_AD_UNIT_ID";
    private string InterstitialID = "YOUR_INTERSTITIAL_AD_UNIT_ID"; 
    public void Start()
    {



        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        // RewardBasedVideoAd is a shared singleton, which is why OnDestroy unsubscribes each
        // handler added here.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        RequestRewardBasedVideo();
        RequestInterstitial();

        // Runs right after the load request. The button stays enabled only if the loaded flag was
        // already set by then.
        if (rewardBasedVideo == null || IsRewardVideoLoaded == false)
        {
            cont_scr.watch_ad_button.interactable = false;
        }
    }


    void OnDestroy()
    {
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Shows the video only once the loaded callback has fired. While it is still loading, the call
    /// only logs.
    /// </summary>
    public void ShowAd()
    {
        if (rewardBasedVideo != null)
        {
            if (IsRewardVideoLoaded == true)
            {
                Debug.Log("ShowAd - IS LOADED");
                rewardBasedVideo.Show();
  
            }
            else
            {
                Debug.Log("ShowAd - IS NOT LOADED");
            }
        }
        else
        {
            Debug.Log("ShowAd - IS NULL");
            cont_scr.watch_ad_button.interactable = false;
        }
    }

    /// <summary>
    /// Always ends on the main menu. With a loaded interstitial the exit is deferred to
    /// HandleOnAdClosed, and otherwise ExitToMainMenu runs at once.
    /// </summary>
    public void ShowExitAd()
    {
        if (interstitial != null)
        {
            if (IsinterstitialAdLoaded == true)
            {
                interstitial.Show();
            }
            else
            {
                cont_scr.ExitToMainMenu();
            }
        }
        else
        {
            cont_scr.ExitToMainMenu();
        }
    }





    private void RequestRewardBasedVideo()
    {
        

        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, RewardVideoID);

        if (rewardBasedVideo == null)
        {
            cont_scr.watch_ad_button.interactable = false;
        }
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        IsRewardVideoLoaded = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        IsRewardVideoLoaded = false;
        cont_scr.watch_ad_button.interactable = false;
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
       
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
       
    }

    /// <summary>
    /// The respawn is granted only if the rewarded callback fired first. In every case the button
    /// is then locked.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (IsRewarded == true)
        {
            cont_scr.Respawn();
        }
        cont_scr.watch_ad_button.interactable = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        IsRewarded = true;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    /// <summary>
    /// Creates a fresh interstitial each call. Handlers are attached after LoadAd is called.
    /// </summary>
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialID);

        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);

        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLoaded += HandleOnAdLoaded;
    }







    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        IsinterstitialAdLoaded = false;
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        IsinterstitialAdLoaded = true;
    }

    /// <summary>
    /// Completes the exit that ShowExitAd deferred.
    /// </summary>
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
      
        cont_scr.ExitToMainMenu();
    }

   
}
