/*
 * Holds scene-level feature switches and store link strings behind a singleton. Other code can
 * read them through Instance while this object exists. Each switch is an enumFeatureType set in
 * the Inspector under a header that names the area it affects.
 */
using UnityEngine;

public class GameDefineConstant : BrineZoObject
{
    /// <summary>
    /// The store links are static and readonly, so they are reachable without an instance.
    /// </summary>
    public static readonly string GameGoogleStore = "market://details?id=YOUR_APP_PACKAGE";

    public static readonly string GameiOsStore = "https://itunes.apple.com/app/idYOUR_APP_ID?mt=8";

    public static GameDefineConstant Instance;

    [Header("PanelTree")]
    [Tooltip("Breed Bug")]
    public GameDefineConstant.enumFeatureType bugBreed;

    [Header("UIUpLevel")]
    [Tooltip("Remove Level Up")]
    public GameDefineConstant.enumFeatureType blockUpLevel;

    [Header("StartGameManager")]
    [Tooltip("Remove debug lines.")]
    public GameDefineConstant.enumFeatureType blockDebug;

    [Header("User Level")]
    [Tooltip("define user level enable or disable")]
    public GameDefineConstant.enumFeatureType userLevel;

    public GameObject userLevelPanel;

    [Header("Chest endGame")]
    [Tooltip("define chest end game enable or disable")]
    public GameDefineConstant.enumFeatureType chestEndGame;

    [Header("Main Scence")]
    [Tooltip("define main scence with tree enable or disable")]
    public GameDefineConstant.enumFeatureType mainScenceWithTree;

    [Header("Partical BG")]
    [Tooltip("define show partical enable or disable")]
    public GameDefineConstant.enumFeatureType particalBg;

    [Header("Food DestroyEff")]
    [Tooltip("define drop effect food destroy enable or disable")]
    public GameDefineConstant.enumFeatureType foodDestroyEff;

    [Header("Current Cost")]
    [Tooltip("define use current cost is Sun  enable or disable")]
    public GameDefineConstant.enumFeatureType currentCostIsSun;

    [Header("Ads Tapdaq")]
    [Tooltip("define use tapdaq  enable or disable")]
    public GameDefineConstant.enumFeatureType tapdaqUsed;

    /// <summary>
    /// This field is not given its own header, so it appears under the Tapdaq group.
    /// </summary>
    public GameDefineConstant.enumFeatureType tapdaqTestAds;

    [Header("Ads Unity")]
    [Tooltip("define use Unity  enable or disable")]
    public GameDefineConstant.enumFeatureType unityUsed;

    [Header("Ads Admob")]
    [Tooltip("define use Admob  enable or disable")]
    public GameDefineConstant.enumFeatureType admobUsed;

    protected override void Awake()
    {
        base.Awake();
        base.CreateSingleton<GameDefineConstant>(ref GameDefineConstant.Instance, false, false);
    }

    private void OnDestroy()
    {
        // Clearing the static reference lets later readers see null instead of a destroyed object.
        GameDefineConstant.Instance = null;
    }

    public enum enumDeviceScenceType
    {
        DEVICE_TYPE_NORMAL,
        DEVICE_TYPE_NOTE8,
        DEVICE_TYPE_IPHONEX
    }

    public enum enumAdsRewardType
    {
        ADS_REWARD_TYPE_FREEGIFT,
        ADS_REWARD_TYPE_UNLOCK_CHEST
    }

    /// <summary>
    /// FEATURE_TYPE_ENABLE is the zero value, so any switch not set in the Inspector defaults to
    /// enabled.
    /// </summary>
    public enum enumFeatureType
    {
        FEATURE_TYPE_ENABLE,
        FEATURE_TYPE_DISABLE
    }
}
