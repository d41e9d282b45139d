/*
 * Maps three ad kinds to Unity Ads placement names and wraps the Advertisement API. InitUnityAds
 * initializes the SDK and builds one ShowOptions whose result callback forwards to whichever
 * handler ShowAds stored last, and IsHaveAds checks placement readiness. Results reach a caller
 * only after InitUnityAds has run.
 */
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class UnityAdsController : MonoBehaviour
    {
        /// <summary>
        /// Passed to Advertisement.Initialize as its test-mode flag.
        /// </summary>
        public bool TestMode = false;

        public enum enumUnityAdsType
        {
            UNITY_ADS_TYPE_INTERSTITIAL = 0,
            UNITY_ADS_TYPE_VIDEO,
            UNITY_ADS_TYPE_REWARD,
        }

        public string[] unityPlacementID = new string[] { "video", "rewardedVideo" };

        /// <summary>
        /// Interstitial and video share the "video" placement, so those two types behave the same.
        /// </summary>
        private string UNITY_INTERSTITIAL_PLACEMENT_TAG = "video";
        private string UNITY_REWARD_VIDEO_PLACEMENT_TAG = "rewardedVideo";
        private string UNITY_VIDEO_PLACEMENT_TAG = "video";

        public string AppleID = "UNITY_ADS_APPLE_GAME_ID";
        public string GoogleID = "UNITY_ADS_GOOGLE_GAME_ID";

        private ShowOptions _ShowAdsOption;
        private System.Action<ShowResult> actionCallBack;

        public void InitUnityAds()
        {
            // "-1" is treated as unset and replaced by the default strings.
            if (AppleID.Equals("-1"))
            {
                AppleID = "UNITY_ADS_APPLE_GAME_ID";
            }
            if (GoogleID.Equals("-1"))
            {
                GoogleID = "UNITY_ADS_GOOGLE_GAME_ID";
            }

            string gameId = string.Empty;

            // The game id always comes from GoogleID, whatever the platform.
            gameId = GoogleID;

            Debug.Log(string.Format("<^_^> InitUnityAds -- GameId: {0}", gameId));

            Advertisement.Initialize(gameId, TestMode);

            // Initialize Show Option
            _ShowAdsOption = new ShowOptions();
            // Every show shares this one options object, so all results go to
            // OnAdsCallbackHandler.
            _ShowAdsOption.resultCallback = OnAdsCallbackHandler;
        }

        public bool IsHaveAds(enumUnityAdsType adsType)
        {
            bool isHaveAds = false;

            // Any value outside the three cases returns false.
            switch (adsType)
            {
                case enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL:
                    isHaveAds = IsHaveAds(UNITY_INTERSTITIAL_PLACEMENT_TAG);
                    break;
                case enumUnityAdsType.UNITY_ADS_TYPE_REWARD:
                    isHaveAds = IsHaveAds(UNITY_REWARD_VIDEO_PLACEMENT_TAG);
                    break;
                case enumUnityAdsType.UNITY_ADS_TYPE_VIDEO:
                    isHaveAds = IsHaveAds(UNITY_VIDEO_PLACEMENT_TAG);
                    break;
            }

            return isHaveAds;
        }

        public void ShowAds(enumUnityAdsType adsType, System.Action<ShowResult> OnComplete, System.Action OnFail)
        {
            // A value outside the three cases shows nothing and calls neither callback.
            switch (adsType)
            {
                case enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL:
                    ShowAds(UNITY_INTERSTITIAL_PLACEMENT_TAG, OnComplete, OnFail);
                    break;
                case enumUnityAdsType.UNITY_ADS_TYPE_REWARD:
                    ShowAds(UNITY_REWARD_VIDEO_PLACEMENT_TAG, OnComplete, OnFail);
                    break;
                case enumUnityAdsType.UNITY_ADS_TYPE_VIDEO:
                    ShowAds(UNITY_VIDEO_PLACEMENT_TAG, OnComplete, OnFail);
                    break;
            }
        }

        public void ShowAds(string adsId, System.Action<ShowResult> OnComplete, System.Action OnFail)
        {
            // When not ready, OnFail runs at once and actionCallBack keeps its earlier value.
            if (Advertisement.IsReady(adsId))
            {
                Debug.Log(string.Format("<--------- unityShowAds has ads -- adsId: {0}", adsId));

                // Stored before Show so the result handler can find it; a later show replaces the
                // earlier caller's handler.
                actionCallBack = OnComplete;

                Advertisement.Show(adsId, _ShowAdsOption);
            }
            else
            {
                Debug.Log(string.Format("<--------- unityShowAds no ads -- adsId: {0}", adsId));

                OnFail();
            }
        }

        /// <summary>
        /// With null, asks Advertisement.IsReady() without naming a placement.
        /// </summary>
        public bool IsHaveAds(string adsId = null)
        {
            if (adsId != null)
            {
                return Advertisement.IsReady(adsId);
            }
            return (Advertisement.IsReady());
        }

        private void OnAdsCallbackHandler(ShowResult result)
        {
            // Forwards to the handler stored by the latest ShowAds call that found a ready
            // placement.
            actionCallBack(result);
        }

    }
}
