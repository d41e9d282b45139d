/// <summary>
/// FirebaseRemoteConstant holds named string keys, two enums, a count and two key arrays, all
/// readonly or constant and with no lookup logic of their own. AdsController uses enumAdsType to
/// pick a branch in ShowAds and ADS_DEFINE_TOTAL as the wrap limit for the saved popup counter. The
/// other keys are plain text, and whatever reads them by these names is outside this class.
/// </summary>
public static class FirebaseRemoteConstant
{
    public enum enumAdsFlatform
    {
        ADS_FLATFORM_UNITY,
        ADS_FLATFORM_TAPDAQ
    }

    /// <summary>
    /// AdsController.ShowAds switches on these values: interstitial shows a popup, video shows a
    /// video or else a popup, and reward shows a reward ad.
    /// </summary>
    public enum enumAdsType
    {
        ADS_TYPE_INTERSTITIAL,
        ADS_TYPE_VIDEO,
        ADS_TYPE_REWARD
    }

    public static readonly string GAME_VERSION = "Game_Version";

    public static readonly string FIREBASE_CONTROL_BALANCE = "Firebase_control_balance";

    public static readonly string CONTROL_BALANCE_PLAY_1ST = "Control_balance_play_1st";

    public static readonly string CONTROL_BALANCE_PLAY_2ND = "Control_balance_play_2nd";

    public static readonly string CONTROL_BALANCE_PLAY_3RD = "Control_balance_play_3rd";

    public static readonly string CONTROL_BALANCE_PLAY_4TH = "Control_balance_play_4th";

    public static readonly string CONTROL_BALANCE_PLAY_5TH = "Control_balance_play_5th";

    public static readonly string IAP_GOLD_PACK_1 = "IAP_gold_pack_1";

    public static readonly string IAP_GOLD_PACK_2 = "IAP_gold_pack_2";

    public static readonly string IAP_GOLD_PACK_3 = "IAP_gold_pack_3";

    public static readonly string IAP_GOLD_PACK_4 = "IAP_gold_pack_4";

    public static readonly string IAP_SUN_PACK_1 = "IAP_sun_pack_1";

    public static readonly string IAP_SUN_PACK_2 = "IAP_sun_pack_2";

    public static readonly string IAP_SUN_PACK_3 = "IAP_sun_pack_3";

    public static readonly string IAP_SUN_PACK_4 = "IAP_sun_pack_4";

    public static readonly string ADS_OPEN_BOX_SUN_PRICE = "Ads_open_box_sun_price";

    public static readonly string ADS_OPEN_BOX_COOLDOWN_TIME = "Ads_open_box_cooldown_time";

    public static readonly string ADS_OPEN_MENU_TIME = "Ads_open_menu_time";

    public static readonly string ROOM_TEST_PATH = "Room_Test_Path";

    public static readonly string ROOM_REAL_PATH = "Room_Real_Path";

    public static readonly string ROOF_URL = "Roof_URL";

    public static readonly string SUN_TO_MINUTES = "Sun_to_minutes";

    public static readonly string MATCH_SECONDS = "Match_Seconds";

    public static readonly string MATCH_JOIN_SECONDS = "Match_Join_Seconds";

    public static readonly string MATCH_REFRESH_SECONDS = "Match_Refresh_Seconds";

    public static readonly string ONLINEMODE_ACTIVE = "OnlineMode_Active";

    public static readonly string LEVELAI_MAX = "LevelAI_Max";

    public static readonly string LEVELAI_MIN = "LevelAI_Min";

    public static readonly string LEVELAI_COUNT = "LevelAI_Count";

    public static readonly string OPTIMIZE_LIMITFOOD = "Optimize_LimitFood";

    public static readonly string OPTIMIZE_LIMITBOT = "Optimize_LimitBot";

    public static readonly string TIMESYNPOT_SERVER = "TimeSynpot_Server";

    public static readonly string CC_ROOM_LIMIT = "CC_ROOM_LIMIT";

    public static readonly string TIME_LIMIT_JOIN_ROOM = "TIME_LIMIT_JOIN_ROOM";

    /// <summary>
    /// The stored key text differs from the field name, so a search for the key must use the string
    /// value.
    /// </summary>
    public static readonly string OPTIMIZE_EFFECT = "Optimate_Effect";

    public static readonly string ENABLE_ADS = "Enable_Ads";

    /// <summary>
    /// This field's key text also differs from its name.
    /// </summary>
    public static readonly string ADS_RATE = "Ads_Rule";

    public static readonly string SHOW_VIDEO_RATE = "Show_video_rate";

    public static readonly string SHOW_ADS_SECOND = "Show_Ads_second";

    public static readonly string NEW_ADS_ENABLE = "NewAdsEnable";

    /// <summary>
    /// This is the count at which AdsController resets numShowAdsPopUp to 0.
    /// </summary>
    public static readonly int ADS_DEFINE_TOTAL = 5;

    /// <summary>
    /// Both arrays hold five keys, the same count as ADS_DEFINE_TOTAL, and each key ends in its
    /// index plus one.
    /// </summary>
    public static readonly string[] ADS_FLATFORM = new string[] { "AdsFlatform1", "AdsFlatform2", "AdsFlatform3", "AdsFlatform4", "AdsFlatform5" };

    public static readonly string[] ADS_TYPE = new string[] { "AdsType1", "AdsType2", "AdsType3", "AdsType4", "AdsType5" };

    public static readonly string DESIGN_FREEGIFT_COUNT_PLAY = "Freegift_PlayCountToAppear";

    public static readonly string DESIGN_FREEGIFT_COUNT_VIEW = "Freegift_OpenCount";

    public static readonly string DESIGN_FREEGIFT_NUM_COIN = "Freegift_Coins";

    public static readonly string DESIGN_FREEGIFT_TIME_RESPAW = "Freegift_RespawnSeconds";

    public static readonly string DESIGN_FREEGIFT_MAX_ONDAY = "Freegift_MaxOnDay";
}
