/*
 * Holds the player's saved state and settings, and its constructor fills every default a new game
 * starts from. Other classes read and write the public fields and properties directly;
 * AdsManagement reads newAdsEnable, _TimeShowSecond and the per-slot adsFlatform and adsType
 * arrays, stepping through them with numShowAdsPopUp. FindSkin looks up an owned skin in ListBug.
 */
using System.Collections.Generic;
using System;

namespace UnityEngine
{
    [Serializable]
    public class SaveGameData : Weldenex.SaveGame
    {
        /// <summary>
        /// Both arrays are sized ADS_DEFINE_TOTAL in the constructor and indexed by
        /// numShowAdsPopUp; each index pairs a platform with an ad type.
        /// </summary>
        public FirebaseRemoteConstant.enumAdsFlatform[] adsFlatform;
        public FirebaseRemoteConstant.enumAdsType[] adsType;
        public bool IsSetupSyncData;

        [HideInInspector]
        public string _AdsRate = "GeneralRate";

        /// <summary>
        /// Seconds AdsManagement counts before an ad may be shown; 180 is three minutes.
        /// </summary>
        [HideInInspector]
        public int _TimeShowSecond = 180;
        [HideInInspector]
        public int _TimesShowVideo = 2;
        [HideInInspector]
        public bool _EnableAds = true;

        // Vesion
        [HideInInspector]
        public int _versionCode = Weldenex.GameDataHelper.CURRENT_VERSION_CODE;
        #region Custom properties

        #region Game Setup
        public bool _isDoneTutorial { get; set; }
        public int _isLogState { get; set; }
        // ID current room Id
        public int LastRoomId { get; set; }
        // Bicoin coin value
        public int BitCoin { get; set; }

        public int SunCoin { get; set; }

        // Level current
        public int CurrentLevel { get; set; }

        // Exp current
        public int CurrentExp { get; set; }

        // Player name
        public string Name { get; set; }

        // Time play
        public float TimePlay { get; set; }

        // Music Mute
        public bool _IsMusicMute { get; set; }

        // Game No Ads
        public bool _IsNoAds { get; set; }

        // Is max level
        public bool _IsFullLevel { get; set; }

        // Count play
        public int CountPlay { get; set; }

        // Count opened bud
        public int CountOpenedBud { get; set; }

        // Date last add good bug
        public DateTime DateAddBud { get; set; }

        // Can add good bug
        public bool _IsCanAddGoodBud { get; set; }

        public bool isNotifyEnable { get; set; }

        public long dayCurrent { get; set; }

        public bool hasRated { get; set; }

        public long rateNextDay { get; set; }

        public long notifyNextDay { get; set; }

        public bool hasPopUpNotifyAuth { get; set; }

        public int numFreeGiftCollectADay { get; set; }

        public DateTime timeInteruptForFlower { get; set; }

        // Event Halloween
        public DateTime TimeEndEventHalloween { get; set; }

        public bool IsEventActive { get; set; }

        #endregion

        /// <summary>
        /// Checked by AdsManagement.ShowAds before any ad is shown; defaults to true.
        /// </summary>
        public bool newAdsEnable { get; set; }

        // count show Ads
        public int numShowAdsPopUp { get; set; }

        public DateTime timeInterupt { get; set; }

        public int designNumPlayForAGift { get; set; }

        public int designViewAdsAGift { get; set; }

        public int designNumCoinAGift { get; set; }

        public int designtimingInteruptForAGift { get; set; }

        public int designMaxGiftADay { get; set; }

        #region Pet
        // List of bugs
        public List<BugSkinModel> ListBug { get; set; }

        // List of bugs not unlocked
        public List<BugSkinModel> ListBugNotHave { get; set; }

        // Skin is being used
        public int SkinSelectedIndex { get; set; }

        // Is the current character
        public BugSkinModel SkinSelected { get; set; }

        #endregion

        #region Flower
        // List of flowers
        public List<FlowerModel> ListFlower { get; set; }

        #endregion

        #endregion
        // Find skin 
        public BugSkinModel FindSkin(int skinID, int bugRare)
        {
            // Linear scan returning the first entry matching both skinId and bugRare, or null if
            // none does; ListBug must not be null.
            foreach (var item in ListBug)
            {
                if (item.skinId == skinID && item.bugRare == bugRare)
                {
                    return item;
                }
            }
            return null;
        }
        #region Init

        // Init value for Save Game Data
        public SaveGameData()
        {
            _IsMusicMute = false;
            _isDoneTutorial = false;
            _isLogState = 0;
            LastRoomId = -1;
            BitCoin = 250;
            SunCoin = 0;
            Name = "Player One";
            TimePlay = 0f;
            CurrentLevel = 0;
            CurrentExp = 0;
            _IsNoAds = false;
            _IsFullLevel = false;
            CountPlay = 0;
            CountOpenedBud = 0;
            _IsCanAddGoodBud = true;

            // Bug TileMap
            ListBug = new List<BugSkinModel>();
            ListBugNotHave = new List<BugSkinModel>();
            // Save time add bug lastest
            DateAddBud = DateTime.Now;

            isNotifyEnable = true;
            // 10 × 24 × 3600 × 10,000,000 = 8,640,000,000,000, ten days in 100-nanosecond ticks;
            // the L suffix on the last factor makes that multiplication 64-bit, since the result
            // exceeds int range.
            dayCurrent = 10 * 24 * 3600 * 10000000L;
            hasRated = false;
            // Rate and notify schedules start at the same value as dayCurrent.
            rateNextDay = dayCurrent;
            notifyNextDay = dayCurrent;
            hasPopUpNotifyAuth = false;

            numFreeGiftCollectADay = 0;
            numShowAdsPopUp = 0;

            // 48 hours after construction, in local time from DateTime.Now.
            timeInterupt = System.DateTime.Now + TimeSpan.FromHours(48);

            designNumPlayForAGift = 0;
            designNumCoinAGift = 0;
            designViewAdsAGift = 0;
            designtimingInteruptForAGift = 0;
            designMaxGiftADay = 0;

            timeInteruptForFlower = System.DateTime.Now;

            IsEventActive = false;
            TimeEndEventHalloween = new DateTime(2018, 8, 20); 

            // Init first bug - Blue
            ListBug.Add(new BugSkinModel(2, 0, 1));

            // Skin is selected index
            SkinSelectedIndex = 3;

            // A separate object built with the same arguments as the first ListBug entry, not a
            // reference to it.
            SkinSelected = new BugSkinModel(2, 0, 1);

            // Init flower
            ListFlower = new List<FlowerModel>();
            // Four FlowerModel entries whose first argument runs 0 to 3, all with the same
            // remaining arguments.
            ListFlower.Add(new FlowerModel(0, -1, 0, 0));
            ListFlower.Add(new FlowerModel(1, -1, 0, 0));
            ListFlower.Add(new FlowerModel(2, -1, 0, 0));
            ListFlower.Add(new FlowerModel(3, -1, 0, 0));

            // Repeats the field initializers with the same values; initializers run before this
            // body, so the result is unchanged.
            _AdsRate = "GeneralRate";
            _TimeShowSecond = 180;
            _TimesShowVideo = 2;
            _EnableAds = true;
            _versionCode = Weldenex.GameDataHelper.CURRENT_VERSION_CODE;

            adsFlatform = new FirebaseRemoteConstant.enumAdsFlatform[FirebaseRemoteConstant.ADS_DEFINE_TOTAL];
            adsType = new FirebaseRemoteConstant.enumAdsType[FirebaseRemoteConstant.ADS_DEFINE_TOTAL];

            // Every slot starts as the Unity platform with the video type, so a fresh save makes
            // each AdsManagement pop-up request the video placement.
            for (int i = 0; i < FirebaseRemoteConstant.ADS_DEFINE_TOTAL; i++)
            {
                adsFlatform[i] = FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_UNITY;
                adsType[i] = FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO;
            }

            newAdsEnable = true;
        }

        #endregion
    }
}
