/*
 * Times and shows ads through a UnityAdsController, driven by stateShowAds: 0 counts seconds in
 * Update, 1 means an ad may be shown, and 2 means one is on screen. Callers poll CallShowAds and
 * then call ShowAds, which takes the pop-up or reward-video path and passes handlers that move the
 * state back once the SDK answers. Timing, the enable switch and the per-slot pop-up settings are
 * read from StartGameManager.Instance._saveGame. Nothing counts until InitAds has run.
 */
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class AdsManagement : BrineZoObject
    {
        public static AdsManagement Instance;

        /// <summary>
        /// Must be assigned before InitAds, which calls InitUnityAds on it; every readiness check
        /// and show goes through it.
        /// </summary>
        [HideInInspector] public UnityAdsController unityAds;

        bool isInit;

        /// <summary>
        /// Only Update moves 0 to 1 and ShowAds sets 2; the result handlers return it to 0 or 1.
        /// </summary>
        int stateShowAds;

        /// <summary>
        /// Seconds accumulated while stateShowAds is 0; compared with _TimeShowSecond (default 180)
        /// and cleared when the state flips to 1.
        /// </summary>
        float timeShowAds;

        int adsShow;
        // Possible Value : 0. Not Show 1. Can Show 2. Showing
        // Init is called once
        protected override void Awake()
        {
            base.Awake();
            this.CreateSingleton(ref Instance);

            isInit = false;
            stateShowAds = 0;
        }

        public void InitAds()
        {
            Debug.Log(string.Format("<^_^> InitAds -- isInit: {0} -- newAdsEnable: {1}",
                                               isInit, StartGameManager.Instance._saveGame.newAdsEnable));
            if (!isInit)
            {
                stateShowAds = 0;
                isInit = true;
                timeShowAds = 0f;
                adsShow = 0;

                unityAds.InitUnityAds();
            }
        }

        /// <summary>
        /// Accepts any int; a value other than 0 or 1 stops the timer and keeps CallShowAds false
        /// until something sets 0 or 1.
        /// </summary>
        public void SetStateShowAds(int state)
        {
            stateShowAds = state;
        }

        /// <summary>
        /// Unlike ForceForCallShowAds, this also leaves state 1 or 2 and restarts the full
        /// interval.
        /// </summary>
        public void ResetShowAds()
        {
            timeShowAds = 0f;
            stateShowAds = 0;
        }

        private void Update()
        {
            // Prevent initialized
            if (!isInit)
                return;

            // The timer runs only in state 0, so time spent waiting for a caller (1) or showing an
            // ad (2) is not counted.
            if(stateShowAds == 0)
            {
                timeShowAds += Time.deltaTime;

                // Timing done
                if (timeShowAds >= StartGameManager.Instance._saveGame._TimeShowSecond)
                {
                    // Example: at 60 fps with _TimeShowSecond 180, this runs after about 10,800
                    // frames; any overshoot past 180 is dropped, not carried over.
                    timeShowAds = 0f;

                    stateShowAds = 1;
                    
                    Debug.Log(string.Format("<Q>==### Can show Ads, stateShowAds: {0}", stateShowAds));

                }
            }
        }

        // Check to called
        public bool CallShowAds()
        {
            // False while an ad is showing (state 2), so polling callers do not start a second
            // one.
            return stateShowAds == 1;
        }

        /// <summary>
        /// Raises the timer to the threshold so the next Update in state 0 flips to 1; in state 1
        /// or 2 the value waits and fires as soon as a handler sets 0.
        /// </summary>
        public void ForceForCallShowAds()
        {
            timeShowAds = StartGameManager.Instance._saveGame._TimeShowSecond;
        }

        // Show Ads base by stateShowAds
        public void ShowAds(enumAdsShowType adsType)
        {
            // ShowAds does not check CallShowAds itself; when disabled it only logs and leaves the
            // state unchanged.
            if (StartGameManager.Instance._saveGame.newAdsEnable)
            {
                // Set before the SDK call so the timer pauses; the handlers below set 0 on
                // completion or failure and 1 when no ad is ready, letting the caller retry.
                stateShowAds = 2;

                if (adsType == enumAdsShowType.ADS_SHOW_TYPE_POPUP)
                    ShowAdsPopup(ShowAdsPopupComplete, ShowAdsFail, NoAds);
                else
                {
                    ShowVideoAds(ShowAdsVideoComplete, ShowAdsFail, NoAds);
                    adsShow = 0;
                }
                    
            }
            else
            {
                Debug.Log(string.Format("<^_^> ads has disable"));
            }
        }

        /// <summary>
        /// Always asks for the reward placement: (100, true) only for ShowResult.Finished, (0,
        /// false) for any other result, onFail if the controller cannot show, onNoAds if the
        /// placement is not ready.
        /// </summary>
        public void ShowVideoAds( System.Action<float, bool> onRewardVideoValidated, System.Action onFail, System.Action onNoAds)
        {
            UnityAdsController.enumUnityAdsType unityAdsType = UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD;

            bool unityAdsReady = unityAds.IsHaveAds(unityAdsType);
                       
            int number = UnityEngine.Random.Range(0, 2);
            Debug.Log("<Q>==###  Random video ads show rand: " + number);
            number = 1;
            // Show Ads Unity
            if(number == 0)
            {
                Debug.Log(string.Format("<Q>==### video but show Ads unity -- unityAdsReady:{0} -- unityAdsType: {1}", unityAdsReady, unityAdsType));

                if (unityAdsReady)
                {
                    unityAds.ShowAds(unityAdsType, (result) =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            onRewardVideoValidated(100f, true);
                        }
                        else
                        {
                            onRewardVideoValidated(0f, false);
                        }
                    },
                    onFail);
                }
                else
                {
                    onNoAds();
                }
            }
            else
            {
                Debug.Log(string.Format("<Q>==### video using Ads unity -- unityAdsReady:{0} -- unityAdsType:{1}", unityAdsReady, unityAdsType));

                if (unityAdsReady)
                {
                    unityAds.ShowAds(unityAdsType, (result) =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            onRewardVideoValidated(100f, true);
                        }
                        else
                        {
                            onRewardVideoValidated(0f, false);
                        }
                    },
                    onFail);
                }
                else
                {
                    onNoAds();
                }
            }
        }

        private void ShowAdsPopup( System.Action<float, bool> onAdsPopUpValidated, System.Action onFail, System.Action onNoAds)
        {
            bool isShowAds = false;
            // Unity Ads
            UnityAdsController.enumUnityAdsType unityAdsType = UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL;

            // Slot type REWARD picks the reward placement, VIDEO the video placement, any other
            // value keeps interstitial; numShowAdsPopUp must be below the array length.
            switch (StartGameManager.Instance._saveGame.adsType[StartGameManager.Instance._saveGame.numShowAdsPopUp])
            {
                case FirebaseRemoteConstant.enumAdsType.ADS_TYPE_REWARD:
                    unityAdsType = UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD;
                    break;
                case FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO:
                    unityAdsType = UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_VIDEO;
                    break;
            }

            bool unityAdsReady = unityAds.IsHaveAds(unityAdsType);

            // Tapdaq Ads
            if (StartGameManager.Instance._saveGame.adsFlatform[StartGameManager.Instance._saveGame.numShowAdsPopUp] == FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_TAPDAQ)
            {
                Debug.Log(string.Format("<Q>==### adsPopUp using Ads tapdaq "));

                Debug.Log(string.Format("<Q>==### adsPopUp but show Ads unity -- unityAdsReady:{0} -- unityAdsType: {1}", unityAdsReady, unityAdsType));

                if (unityAdsReady)
                {
                    isShowAds = true;

                    unityAds.ShowAds(unityAdsType, (result) =>
                    {
                        
                        if (result == ShowResult.Finished)
                        {
                            onAdsPopUpValidated(100f, true);
                        }
                        else
                        {
                            onAdsPopUpValidated(0f, false);
                        }
                    },
                    onFail);
                }
                else
                {
                    onNoAds();
                }
            }
            else //Unity Ads
            {
                Debug.Log(string.Format("<Q>==### adsPopUp using Ads unity -- unityAdsReady:{0} -- unityAdsType: {1}", unityAdsReady,unityAdsType));

                if (unityAdsReady)
                {
                    isShowAds = true;

                    unityAds.ShowAds(unityAdsType, (result) =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            onAdsPopUpValidated(100f, true);
                        }
                        else
                        {
                            onAdsPopUpValidated(0f, false);
                        }
                    },
                    onFail);
                }
                else
                {
                    onNoAds();
                }
            }

            // Recount save key numShowAdsPopUp
            if (isShowAds)
            {
                // Advanced only after a show request, so a slot with no ready ad is tried again
                // next time. Example: with ADS_DEFINE_TOTAL 3 the slot goes 0, 1, 2, 0.
                StartGameManager.Instance._saveGame.numShowAdsPopUp++;

                if (StartGameManager.Instance._saveGame.numShowAdsPopUp >= FirebaseRemoteConstant.ADS_DEFINE_TOTAL)
                {
                    StartGameManager.Instance._saveGame.numShowAdsPopUp = 0;
                }
            }
        }

        // None Ads to show
        private void NoAds()
        {
            // State 1 keeps CallShowAds true so the caller can retry at once instead of waiting
            // another interval.
            stateShowAds = 1;

            Debug.Log(string.Format("<Q>==### NoAds, stateShowAds: {0}", stateShowAds));
        }

        // Show Ads is failed
        private void ShowAdsFail()
        {
            // timeShowAds was cleared when the state became 1, so a full interval must pass again
            // unless ForceForCallShowAds raised it.
            stateShowAds = 0;

            Debug.Log(string.Format("<Q>==### Show Ads FAILE, stateShowAds: {0}", stateShowAds));
        }

        // Show Ads Pop Up Comlete
        private void ShowAdsPopupComplete(float rewardAmount, bool isWatchedAds)
        {
            // Returns to 0 whether or not the ad was watched to the end; rewardAmount is not used.
            stateShowAds = 0;

            if (isWatchedAds)
            {
                Debug.Log(string.Format("<Q>==### Show Pop-up Ads COMPLETE, stateShowAds: {0}", stateShowAds));

                Debug.Log("<Q>==### Show pop up Ads ==> COMPLETE");
            }
            else
            {
                Debug.Log(string.Format("<Q>==### Show pop up ads fail, stateShowAds: {0}", stateShowAds));
            }
        }

        // Show Video Ads Complete
        private void ShowAdsVideoComplete(float rewardAmount, bool isWatchedRewardVideo)
        {
            stateShowAds = 0;

            if (isWatchedRewardVideo)
            {
                Debug.Log(string.Format("<Q>==### Show Video Ads COMPLETE, stateShowAds: {0}", stateShowAds));

                Debug.Log("<Q>==### Show Video Ads ==> COMPLETE");
            }
            else
            {
                Debug.Log(string.Format("<Q>==### Show Video Ads CANCEL, stateShowAds: {0}", stateShowAds));
            }
        }

        public enum enumAdsShowType
        {
            ADS_SHOW_TYPE_POPUP = 0,
            ADS_SHOW_TYPE_VIDEO = 1,
        }

    }
}
