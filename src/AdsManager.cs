/*
 * Manages Google Mobile Ads banner, interstitial and rewarded-video ads from a Unity component. It
 * also calls a static ImmersiveMode method of a Java class on the current Android activity at
 * start and on every resume. The banner view is static, so one banner is shared by all instances
 * and static callers. Interstitials are paced by the static showFullAddCounter: Update preloads
 * one when the counter reads 1 and shows it when the counter reaches 5. Start must run before any
 * rewarded-video call, since it fetches the singleton and registers its handlers.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
 
 
public class AdsManager : MonoBehaviour
{
 
    public static bool hasRewardedVideo = false;
    public static int rewardVideo;
    /// <summary>
    /// Static so bannerShowAds and bannerhideAds can reach it without an instance; RequestBanner
    /// destroys the old view before replacing it.
    /// </summary>
    private static BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private static AndroidJavaObject activity;
    private static AndroidJavaClass ojc;

 
    private void Awake()
    {
        // The static bannerView may still hold a banner created by an earlier instance, so it is
        // torn down here.
        bannerhideAds();
 
    }
    /// <summary>
    /// Update only moves this from 1 to 2, and resets it to 0 at 5 or more; other values are left
    /// to whatever writes this public static field.
    /// </summary>
    public static int showFullAddCounter = 0;
    public static void bannerhideAds()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
 
    public static void bannerShowAds()
    {
        RequestBanner();
 
    }
    void Update()
    {

        // Example: on the frame the counter reads 1 it becomes 2 and the load starts; values 2 to
        // 4 do nothing; at 5 or more it drops to 0 and ShowInterstitial runs.
        if(showFullAddCounter==1)
        {
            // Incrementing first keeps this branch from firing again on the next frame and
            // requesting another interstitial.
            showFullAddCounter++;
            RequestInterstitial();
        }
 
        if (showFullAddCounter>=5)
        {
            showFullAddCounter = 0;
 
            ShowInterstitial();
        }

    }
 
 
    public void Start()
    {
 
        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
        MobileAds.Initialize(appId);
 
 
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
 
       // The singleton is shared, so every Start adds another set of these handlers to the same
       // object.
       this.rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		this.rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        // Fetches the Java class and the current Unity activity through JNI and passes the
        // activity to the class's static ImmersiveMode method; OnApplicationPause repeats these
        // steps on resume.
        ojc = new AndroidJavaClass("com.example.json.ContactList");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        ojc.CallStatic("ImmersiveMode", activity);
    }
 
 
    private static void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // Destroying any existing view first means repeated calls replace the banner rather than
        // leaving several native views.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
 
        // Create a 250x50 banner at the bottom of the screen.
        AdSize adSize = new AdSize(250, 50);
        bannerView = new BannerView(adUnitId, adSize, AdPosition.Bottom);
 
        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
 
        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        // Show is called right after LoadAd, without waiting for OnAdLoaded.
        bannerView.Show();
 
    }
 
 
    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // As with the banner, the previous interstitial is destroyed before a new one is created;
        // this method only loads it, and ShowInterstitial displays it later.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
 
        // Create an interstitial.
        this.interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += HandleInterstitialOpened;
        this.interstitial.OnAdClosed += HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
 
    }
 
    /// <summary>
    /// Loads into the shared singleton; rewardBasedVideo is set only once Start has run.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
 
    private void ShowInterstitial()
    {
        // interstitial is still null when the counter passed 1 within one frame, so the preload in
        // Update never ran; then nothing is shown in this cycle.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }      
        else
        {
        }
    }
 
    private void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
        }
    }
 
    #region Banner callback handlers
 
    public static void HandleAdLoaded(object sender, EventArgs args)
    {
 
    }
 
    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
 
    }
    public static void HandleAdOpened(object sender, EventArgs args)
    {
 
    }
 
    public static void HandleAdClosed(object sender, EventArgs args)
    {
 
    }
 
    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
 
    }
 
    #endregion
 
    #region Interstitial callback handlers
 
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        
    }
 
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
 
    }
 
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
 
 
    }
 
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
 
 
    }
 
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
 
    }
 
    #endregion
 
    #region RewardBasedVideo callback handlers
 
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
		
    }
 
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
 
    }
 
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    
	}
 
    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
 
    }
 
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        

    }
 
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
    
    }
 
    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
 
    }
 
    #endregion
    void OnApplicationFocus(bool hasFocus)
    {
    }
 
    void OnApplicationPause(bool pauseStatus)
    {
        // Resuming (pauseStatus false) reapplies ImmersiveMode; pausing does nothing.
        if (pauseStatus == false)
        {
            ojc = new AndroidJavaClass("com.example.json.ContactList");
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            ojc.CallStatic("ImmersiveMode", activity);
        }
        else { }
    }
}
