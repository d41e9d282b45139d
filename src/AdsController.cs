/*
 * AdsController wraps AdsManager's interstitial, video and reward ads behind a timer-driven gate.
 * InitAds subscribes to AdsManager's load and show events and starts loading all three kinds;
 * Update does nothing until InitAds has run. stateShowAds is 0 while the timer counts, 1 once a
 * popup ad may be shown, and 2 after ShowAds has asked for one. Show-finished handlers and failed
 * show attempts put it back to 0. Load handlers set the ready flags and request another load on
 * failure, and HasAdsPopUp and HasRewardAds also request loads when nothing is ready.
 */
using System;
using UnityEngine;

public class AdsController : BrineZoObject
{
    public enum enumAdsShowType
    {
        ADS_SHOW_TYPE_POPUP,
        ADS_SHOW_TYPE_VIDEO,
        ADS_SHOW_TYPE_REWARD
    }

    public static AdsController Instance;

    private bool isInit;

    private int stateShowAds;

    private float timeShowAds;

    private bool interstitalIsReady;

    private bool rewardIsReady;

    private bool videoIsReady;

    private event Action<INTERSTITIAL_TYPE, bool> onAdsPopUpValidated;

    /// <summary>
    /// No code in this class subscribes to the three load events, so their invocation is skipped
    /// while they stay null.
    /// </summary>
    private event Action<INTERSTITIAL_TYPE, bool> onAdsPopUpLoadValidated;

    /// <summary>
    /// The Show methods assign these show events with = rather than +=, so each holds only the
    /// callback from the latest show, or null.
    /// </summary>
    private event Action<REWARD_TYPE, bool> onRewardShowValidated;

    private event Action<REWARD_TYPE, bool> onRewardLoadValidated;

    private event Action<VIDEO_TYPE, bool> onVideoShowValidated;

    private event Action<VIDEO_TYPE, bool> onVideoLoadValidated;

    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton<AdsController>(ref Instance, true, true);
        isInit = false;
        stateShowAds = 0;
    }

    /// <summary>
    /// forceShow or an unfinished tutorial skips the wait by zeroing the timer and opening the slot
    /// at once. Otherwise the state is left alone, so this returns true only if the timer already
    /// reached state 1 and a popup or video is ready. While the state is 2 it returns false.
    /// </summary>
    public bool CallShowAds(bool forceShow)
    {
        if (!StartGameManager.Instance._saveGame._isDoneTutorial || forceShow)
        {
            timeShowAds = 0f;
            stateShowAds = 1;
        }
        return stateShowAds == 1 && HasAdsPopUp();
    }

    /// <summary>
    /// Setting the timer to the full interval makes the next Update move state 0 to 1, for example
    /// 60 + deltaTime &gt;= 60. It has no effect while the state is 1 or 2.
    /// </summary>
    public void ForceForCallShowAds()
    {
        timeShowAds = StartGameManager.Instance._saveGame._TimeShowSecond;
    }

    /// <summary>
    /// A ready video counts as a popup here. When neither kind is ready, both reload calls clear
    /// their flags and request new loads, so this returns false until a load handler reports
    /// success.
    /// </summary>
    public bool HasAdsPopUp()
    {
        if (interstitalIsReady || videoIsReady)
        {
            return true;
        }
        ReloadInterstitial();
        ReloadVideoAds();
        return false;
    }

    public bool HasRewardAds()
    {
        if (rewardIsReady)
        {
            return true;
        }
        ReloadRewardAds();
        return false;
    }

    private void Update()
    {
        if (!isInit)
        {
            return;
        }
        if (stateShowAds == 0)
        {
            // The timer advances only in state 0, so it stops while a slot is open or an ad is
            // showing.
            timeShowAds += Time.deltaTime;
            if (timeShowAds >= StartGameManager.Instance._saveGame._TimeShowSecond)
            {
                timeShowAds = 0f;
                stateShowAds = 1;
            }
        }
    }

    public void InitAds()
    {
        // Without this guard a second call would subscribe every handler again, and each
        // AdsManager event would then run twice.
        if (isInit)
        {
            return;
        }
        rewardIsReady = false;
        interstitalIsReady = false;
        videoIsReady = false;
        stateShowAds = 0;
        isInit = true;
        // The first slot opens after half the interval, for example 30 seconds when
        // _TimeShowSecond is 60.
        timeShowAds = StartGameManager.Instance._saveGame._TimeShowSecond / 2f;
        AdsManager.instance.Init();
        AdsManager.instance.OnInterstitialLoadComplete += Instance_OnInterstitialLoadComplete;
        AdsManager.instance.OnInterstitialShowFinished += Instance_OnInterstitialShowFinished;
        AdsManager.instance.OnRewardLoadComplete += Instance_OnRewardLoadComplete;
        AdsManager.instance.OnRewardShowFinished += Instance_OnRewardShowFinished;
        AdsManager.instance.OnVideoLoadComplete += Instance_OnVideoLoadComplete;
        AdsManager.instance.OnVideoShowFinished += Instance_OnVideoShowFinished;
        LoadAllAds();
    }

    private void Instance_OnRewardShowFinished(REWARD_TYPE rewardType, bool isFinished)
    {
        if (onRewardShowValidated != null)
        {
            onRewardShowValidated(rewardType, isFinished);
        }
        ShowAdsVideoComplete(rewardType, isFinished);
    }

    private void Instance_OnRewardLoadComplete(REWARD_TYPE rewardType, bool isLoaded)
    {
        if (onRewardLoadValidated != null)
        {
            onRewardLoadValidated(rewardType, isLoaded);
        }
        // Once the flag is true, a later failed load cannot clear it. If the flag is still false
        // after this load, another load is requested right away, so a load that keeps failing
        // keeps asking again.
        if (!rewardIsReady)
        {
            rewardIsReady = isLoaded;
        }
        if (!rewardIsReady)
        {
            ReloadRewardAds();
        }
    }

    private void Instance_OnVideoLoadComplete(VIDEO_TYPE videoType, bool isLoaded)
    {
        if (onVideoLoadValidated != null)
        {
            onVideoLoadValidated(videoType, isLoaded);
        }
        if (!videoIsReady)
        {
            videoIsReady = isLoaded;
        }
        if (!videoIsReady)
        {
            ReloadVideoAds();
        }
    }

    private void Instance_OnVideoShowFinished(VIDEO_TYPE videoType, bool isFinished)
    {
        if (onVideoShowValidated != null)
        {
            onVideoShowValidated(videoType, isFinished);
        }
        ShowAdsVideoInterstititalComplete(videoType, isFinished);
    }

    private void Instance_OnInterstitialShowFinished(INTERSTITIAL_TYPE interstitialType, bool isFinished)
    {
        if (onAdsPopUpValidated != null)
        {
            onAdsPopUpValidated(interstitialType, isFinished);
        }
        ShowAdsPopupComplete(interstitialType, isFinished);
    }

    private void Instance_OnInterstitialLoadComplete(INTERSTITIAL_TYPE interstitialType, bool isLoaded)
    {
        if (onAdsPopUpLoadValidated != null)
        {
            onAdsPopUpLoadValidated(interstitialType, isLoaded);
        }
        if (!interstitalIsReady)
        {
            interstitalIsReady = isLoaded;
        }
        if (!interstitalIsReady)
        {
            ReloadInterstitial();
        }
    }

    public void ShowAds(FirebaseRemoteConstant.enumAdsType adsType)
    {
        // When the feature is off, the method returns before the state changes, so a state of 1
        // stays open.
        if (!StartGameManager.Instance._saveGame.newAdsEnable)
        {
            return;
        }
        // State 2 holds the timer still until a completion handler or a failed show sets it back
        // to 0.
        stateShowAds = 2;
        switch (adsType)
        {
            case FirebaseRemoteConstant.enumAdsType.ADS_TYPE_INTERSTITIAL:
                // Passing null clears any earlier interstitial callback. The finish is still
                // handled through ShowAdsPopupComplete, which the event handler calls directly.
                ShowAdsPopup(null);
                break;
            case FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO:
                // When no video is ready, the video request falls back to an interstitial.
                if (videoIsReady)
                {
                    ShowVideoInterstitialAds(ShowAdsVideoInterstititalComplete);
                }
                else
                {
                    ShowAdsPopup(null);
                }
                break;
            case FirebaseRemoteConstant.enumAdsType.ADS_TYPE_REWARD:
                ShowVideoAds(ShowAdsVideoComplete);
                break;
        }
    }

    public void ReloadInterstitial()
    {
        interstitalIsReady = false;
        AdsManager.instance.LoadAllInterstitial();
    }

    public void ReloadRewardAds()
    {
        rewardIsReady = false;
        AdsManager.instance.LoadAllReward();
    }

    public void ReloadVideoAds()
    {
        videoIsReady = false;
        AdsManager.instance.LoadAllVideo();
    }

    public void LoadAllAds()
    {
        interstitalIsReady = false;
        rewardIsReady = false;
        videoIsReady = false;
        AdsManager.instance.LoadAllInterstitial();
        AdsManager.instance.LoadAllReward();
        AdsManager.instance.LoadAllVideo();
    }

    /// <summary>
    /// Every finish, failed or not, returns the state to 0. Only a finished ad restarts the timer
    /// and counts toward the saved popup counter.
    /// </summary>
    private void ShowAdsPopupComplete(INTERSTITIAL_TYPE interstitialType, bool isFinished)
    {
        stateShowAds = 0;
        if (isFinished)
        {
            timeShowAds = 0f;
            StartGameManager.Instance._saveGame.numShowAdsPopUp++;
            // The counter wraps at ADS_DEFINE_TOTAL. With 5, the fifth finished popup takes it
            // from 4 to 5 and then back to 0, so it cycles through 0 to 4.
            if (StartGameManager.Instance._saveGame.numShowAdsPopUp >= FirebaseRemoteConstant.ADS_DEFINE_TOTAL)
            {
                StartGameManager.Instance._saveGame.numShowAdsPopUp = 0;
            }
        }
        // The flag is cleared without requesting a new load here. The next HasAdsPopUp or ShowAds
        // call will request one.
        interstitalIsReady = false;
    }

    private void ShowAdsVideoComplete(REWARD_TYPE rewardType, bool isFinished)
    {
        stateShowAds = 0;
        rewardIsReady = false;
    }

    private void ShowAdsVideoInterstititalComplete(VIDEO_TYPE videoType, bool isFinished)
    {
        stateShowAds = 0;
        videoIsReady = false;
    }

    private void ShowAdsPopup(Action<INTERSTITIAL_TYPE, bool> showAdsPopUpCompleted)
    {
        if (interstitalIsReady)
        {
            // The callback is stored after ShowInterstitial, so the finish event raised on that
            // show reaches it only if AdsManager raises it later.
            AdsManager.instance.ShowInterstitial();
            onAdsPopUpValidated = showAdsPopUpCompleted;
        }
        else
        {
            // When nothing is ready, the slot is released at once and a load is requested, so a
            // failed show needs no completion event.
            stateShowAds = 0;
            ReloadInterstitial();
        }
    }

    public void ShowVideoAds(Action<REWARD_TYPE, bool> showAdsVideoComplete)
    {
        if (rewardIsReady)
        {
            AdsManager.instance.ShowReward();
            onRewardShowValidated = showAdsVideoComplete;
        }
        else
        {
            // As with the popup path, an unready reward leaves the state at 0 and starts a reload
            // instead of showing anything.
            stateShowAds = 0;
            ReloadRewardAds();
        }
    }

    public void ShowVideoInterstitialAds(Action<VIDEO_TYPE, bool> showAdsVideoInterstitialComplete)
    {
        if (videoIsReady)
        {
            AdsManager.instance.ShowVideo();
            onVideoShowValidated = showAdsVideoInterstitialComplete;
        }
        else
        {
            stateShowAds = 0;
            ReloadVideoAds();
        }
    }
}
