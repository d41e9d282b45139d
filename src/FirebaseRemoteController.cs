/*
 * Registers default values with Firebase Remote Config, starts a fetch, and on a successful fetch
 * activates the fetched values and copies the ad and free-gift settings into the save data. After
 * that it runs a version check and hides the loading screen. Initialize must run first and needs
 * FoodManager.Instance and StartGameManager.Instance._saveGame to exist, because many defaults are
 * read from them. Until a fetch is activated, every GetValue call returns the registered defaults.
 * Most getters wrap a single read in try/catch and return a hard-coded fallback only when that
 * read or its conversion throws.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using Firebase;
using Firebase.Extensions;
using Firebase.RemoteConfig;
using MEC;
using UnityEngine;

/// <summary>
/// Other code reaches this controller through the static Instance field, which Awake fills by
/// passing it by reference to CreateSingleton.
/// </summary>
public class FirebaseRemoteController : BrineZoObject
{
    /// <summary>
    /// Passed by reference to CreateSingleton in Awake, so it should not be used before this
    /// object's Awake has run.
    /// </summary>
    public static FirebaseRemoteController Instance;

    /// <summary>
    /// These three strings serve twice: Initialize registers them as defaults, and the matching
    /// getters return them when a read throws. Changing one here changes both paths.
    /// </summary>
    private readonly string Room_DefaultTest = "DevTest/IOS_Global";
    private readonly string Room_DefaultReal = "Release/IOS_Global";
    private readonly string Roof_Url = "https://remote-game-data.example/";

    /// <summary>
    /// Set to true only in the Success case of FetchComplete; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool IsFetchSuccessful { get; private set; }
    /// <summary>
    /// Set to true when a fetch fails as throttled, and cleared again by the next successful fetch.
    /// </summary>
    public bool IsFetchThrotted { get; private set; }

    /// <summary>
    /// Cleared at the start of every FetchData call and set to true only after a successful fetch
    /// has applied the ads config and run the version check. It stays false after a cancelled,
    /// failed or pending fetch.
    /// </summary>
    public bool _isFetchDataDone = false;
    private static Action rf = null;

    /// <summary>
    /// base.Awake runs before CreateSingleton, so the base class is set up before Instance is
    /// assigned.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton<FirebaseRemoteController>(ref Instance, false, true);
    }

    /// <summary>
    /// Only FetchData is inside the try, so an exception while building the defaults propagates to
    /// the caller and no defaults are registered. Dictionary.Add throws on a duplicate key, so
    /// every FirebaseRemoteConstant key used here, including each ADS_FLATFORM[i] and ADS_TYPE[i],
    /// must be distinct.
    /// </summary>
    public void Initialize()
    {
        Dictionary<string, object> defaults = new Dictionary<string, object>();

        // These are the values that are used if we haven't fetched data from the
        // server
        // yet, or if we ask for values that the server doesn't have:
        IAPItemList apItemList = new IAPItemList();

        defaults.Add(FirebaseRemoteConstant.GAME_VERSION, Weldenex.GameDataHelper.VERSION_CODE_VER1);
        // These six values are read back in this order as a list by GetFIREBASE_CONTROL_BALANCE:
        // 0, then 100, 80, 60, 40, 20.
        defaults.Add(FirebaseRemoteConstant.FIREBASE_CONTROL_BALANCE, 0);
        defaults.Add(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_1ST, 100);
        defaults.Add(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_2ND, 80);
        defaults.Add(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_3RD, 60);
        defaults.Add(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_4TH, 40);
        defaults.Add(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_5TH, 20);
        // Entries 0–3 map to the gold packs and 4–7 to the sun packs, the same mapping
        // GetAPItemListFromFireBase uses. A fresh IAPItemList must therefore hold at least eight
        // items, or this throws.
        defaults.Add(FirebaseRemoteConstant.IAP_GOLD_PACK_1, apItemList.itemList[0].value);
        defaults.Add(FirebaseRemoteConstant.IAP_GOLD_PACK_2, apItemList.itemList[1].value);
        defaults.Add(FirebaseRemoteConstant.IAP_GOLD_PACK_3, apItemList.itemList[2].value);
        defaults.Add(FirebaseRemoteConstant.IAP_GOLD_PACK_4, apItemList.itemList[3].value);
        defaults.Add(FirebaseRemoteConstant.IAP_SUN_PACK_1, apItemList.itemList[4].value);
        defaults.Add(FirebaseRemoteConstant.IAP_SUN_PACK_2, apItemList.itemList[5].value);
        defaults.Add(FirebaseRemoteConstant.IAP_SUN_PACK_3, apItemList.itemList[6].value);
        defaults.Add(FirebaseRemoteConstant.IAP_SUN_PACK_4, apItemList.itemList[7].value);
        defaults.Add(FirebaseRemoteConstant.ADS_OPEN_BOX_SUN_PRICE, 50);
        defaults.Add(FirebaseRemoteConstant.ADS_OPEN_BOX_COOLDOWN_TIME, 10);
        defaults.Add(FirebaseRemoteConstant.ADS_OPEN_MENU_TIME, 3);
        defaults.Add(FirebaseRemoteConstant.ROOM_TEST_PATH, Room_DefaultTest);
        defaults.Add(FirebaseRemoteConstant.ROOM_REAL_PATH, Room_DefaultReal);
        defaults.Add(FirebaseRemoteConstant.ROOF_URL, Roof_Url);
        // The match defaults (90, 15, 120) differ from the catch fallbacks in the getters (120,
        // 30, 180). A key the server lacks yields these registered values; the getters' fallbacks
        // apply only when the read throws.
        defaults.Add(FirebaseRemoteConstant.MATCH_SECONDS, 90);
        defaults.Add(FirebaseRemoteConstant.MATCH_JOIN_SECONDS, 15);
        defaults.Add(FirebaseRemoteConstant.MATCH_REFRESH_SECONDS, 120);
        defaults.Add(FirebaseRemoteConstant.ONLINEMODE_ACTIVE, 0);
        defaults.Add(FirebaseRemoteConstant.LEVELAI_MAX, 11);
        defaults.Add(FirebaseRemoteConstant.LEVELAI_MIN, 0);
        defaults.Add(FirebaseRemoteConstant.LEVELAI_COUNT, 3);
        // This default is captured once from FoodManager when Initialize runs. Later changes to
        // _totalFood affect only the catch fallback in Get_Optimize_LimitFood.
        defaults.Add(FirebaseRemoteConstant.OPTIMIZE_LIMITFOOD, FoodManager.Instance._totalFood);
        defaults.Add(FirebaseRemoteConstant.OPTIMIZE_LIMITBOT, 20);
        // Registered as a float, but Get_TimeSynpot_Server reads it as a string and parses it. Its
        // catch fallback is 0.5, not this 0.75.
        defaults.Add(FirebaseRemoteConstant.TIMESYNPOT_SERVER, 0.75f);
        defaults.Add(FirebaseRemoteConstant.CC_ROOM_LIMIT, 5);
        // Registered as the integer 3, yet Get_Time_Limit_Join_Room parses it as a float, so a
        // remote "2.5" is accepted.
        defaults.Add(FirebaseRemoteConstant.TIME_LIMIT_JOIN_ROOM, 3);
        defaults.Add(FirebaseRemoteConstant.OPTIMIZE_EFFECT, 0);

        // The ad defaults mirror the current save data, so a key the server lacks gives
        // GetAdsConfig the same value the save already holds. ENABLE_ADS is stored as "ON"/"OFF"
        // and NEW_ADS_ENABLE as 1/0, matching the string comparisons in GetAdsConfig.
        defaults.Add(FirebaseRemoteConstant.ENABLE_ADS, StartGameManager.Instance._saveGame._EnableAds ? "ON" : "OFF");
        defaults.Add(FirebaseRemoteConstant.ADS_RATE, StartGameManager.Instance._saveGame._AdsRate);
        defaults.Add(FirebaseRemoteConstant.SHOW_VIDEO_RATE, StartGameManager.Instance._saveGame._TimesShowVideo);
        defaults.Add(FirebaseRemoteConstant.SHOW_ADS_SECOND, StartGameManager.Instance._saveGame._TimeShowSecond);
        defaults.Add(FirebaseRemoteConstant.NEW_ADS_ENABLE, StartGameManager.Instance._saveGame.newAdsEnable ? 1 : 0);
        // Each array is null-checked separately. A non-null array shorter than ADS_DEFINE_TOTAL
        // throws here. GetAdsConfig later indexes both arrays with no null check.
        for (int i = 0; i < FirebaseRemoteConstant.ADS_DEFINE_TOTAL; i++)
        {
            if (StartGameManager.Instance._saveGame.adsFlatform != null)
            {
                defaults.Add(FirebaseRemoteConstant.ADS_FLATFORM[i], StartGameManager.Instance._saveGame.adsFlatform[i]);
            }
            if (StartGameManager.Instance._saveGame.adsType != null)
            {
                defaults.Add(FirebaseRemoteConstant.ADS_TYPE[i], StartGameManager.Instance._saveGame.adsType[i]);
            }
        }

        // The free-gift defaults also come from the save, so GetAdsConfig changes these save
        // fields only when the server supplies a different value.
        defaults.Add(FirebaseRemoteConstant.DESIGN_FREEGIFT_COUNT_PLAY, StartGameManager.Instance._saveGame.designNumPlayForAGift);
        defaults.Add(FirebaseRemoteConstant.DESIGN_FREEGIFT_COUNT_VIEW, StartGameManager.Instance._saveGame.designViewAdsAGift);
        defaults.Add(FirebaseRemoteConstant.DESIGN_FREEGIFT_NUM_COIN, StartGameManager.Instance._saveGame.designNumCoinAGift);
        defaults.Add(FirebaseRemoteConstant.DESIGN_FREEGIFT_TIME_RESPAW, StartGameManager.Instance._saveGame.designtimingInteruptForAGift);
        defaults.Add(FirebaseRemoteConstant.DESIGN_FREEGIFT_MAX_ONDAY, StartGameManager.Instance._saveGame.designMaxGiftADay);

        // Must run before FetchData, so that GetValue has defaults while the fetch is outstanding
        // or after it fails.
        FirebaseRemoteConfig.SetDefaults(defaults);
        Debug.Log("RemoteConfig configured and ready!");
        // The try catches only exceptions thrown synchronously while starting the fetch. The
        // fetch's own failure arrives later in FetchComplete through LastFetchStatus.
        try
        {
            FetchData();
        }
        catch (Exception ex)
        {
            Debug.Log("<===#### Error FetchData RemoteController : " + ex);
        }
    }

    /// <summary>
    /// A cache expiration of TimeSpan.Zero asks the server on every call, subject to Firebase
    /// throttling. Calling this again refreshes the config and resets _isFetchDataDone until the
    /// new result is applied.
    /// </summary>
    public void FetchData()
    {
        Debug.Log("<>===### Fetching data...");
        _isFetchDataDone = false;
        System.Threading.Tasks.Task fetchTask =
        FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        // FetchComplete touches UI and save data, so it runs back on Unity's main thread.
        fetchTask.ContinueWithOnMainThread(FetchComplete);
    }
    /// <summary>
    /// The task-state checks only log. What actually happens is decided by
    /// FirebaseRemoteConfig.Info.LastFetchStatus in the switch below.
    /// </summary>
    void FetchComplete(System.Threading.Tasks.Task fetchTask)
    {
        Debug.Log("<>===### FetchComplete data...");
        if (fetchTask.IsCanceled)
        {
            Debug.Log("<>===### Fetch canceled.");
        }
        else if (fetchTask.IsFaulted)
        {
            Debug.Log("<>===### Fetch encountered an error.");
        }
        else if (fetchTask.IsCompleted)
        {
            Debug.Log("<>===### Fetch completed successfully!");
        }

        var info = FirebaseRemoteConfig.Info;
        switch (info.LastFetchStatus)
        {
            case LastFetchStatus.Success:
                // Activation must come before GetAdsConfig and CheckVersion, or they would read
                // the defaults or the previously activated values instead of the new fetch.
                FirebaseRemoteConfig.ActivateFetched();

                IsFetchSuccessful = true;
                IsFetchThrotted = false;

                Debug.Log(String.Format("<>===### Remote data loaded and ready (last fetch time {0}).", info.FetchTime));
                Debug.Log(String.Format("<>===### NewAdsEnable : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.NEW_ADS_ENABLE).StringValue));

                // If an int.Parse inside GetAdsConfig throws, the rest of this case is skipped: no
                // version check, no _isFetchDataDone, and the loading screen stays.
                GetAdsConfig();

                CheckVersion();

                // Set only after the save data and the version check reflect the fetched values.
                _isFetchDataDone = true;
                // The loading screen moves out after a 2-second delay, and only when it is
                // currently active. A fetch that completes after the screen is gone does nothing
                // here.
                if(UILoading.Instance.IsAcTive)
                {
                    Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(2f, () => {
                        UILoading.Instance.MoveOut();
                    }));
                }
                break;
            // On failure nothing is activated, so getters keep returning defaults or earlier
            // activated values. Only Throttled changes state; failure reasons not listed here are
            // ignored.
            case LastFetchStatus.Failure:
                switch (info.LastFetchFailureReason)
                {
                    case FetchFailureReason.Error:
                        Debug.Log("<>===### Fetch failed for unknown reason");
                        break;
                    case FetchFailureReason.Throttled:
                        Debug.Log("<>===### Fetch throttled until " + info.ThrottledEndTime);
                        IsFetchThrotted = true;
                        break;
                }
                break;
            // A pending result changes no state and leaves _isFetchDataDone false.
            case LastFetchStatus.Pending:
                Debug.Log("<>===### Latest Fetch call still pending.");
                break;
        }
    }

    /// <summary>
    /// Must be called after ActivateFetched. Each remote value is compared with the matching save
    /// field, and only differing fields are overwritten. One SaveGame call at the end persists all
    /// changes together.
    /// </summary>
    private void GetAdsConfig()
    {
        bool isSaveGame = false;

        // The comparison is exact and case-sensitive: "ON" enables ads, and any other text, such
        // as "OFF" or "on", disables them.
        bool newEnableAds = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ENABLE_ADS).StringValue.Equals("ON") ? true : false;
        if (StartGameManager.Instance._saveGame._EnableAds != newEnableAds)
        {
            StartGameManager.Instance._saveGame._EnableAds = newEnableAds;
            isSaveGame = true;
        }

        string newAdsRate = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_RATE).StringValue;
        if (!StartGameManager.Instance._saveGame._AdsRate.Equals(newAdsRate))
        {
            StartGameManager.Instance._saveGame._AdsRate = newAdsRate;
            isSaveGame = true;
        }

        // int.Parse has no try here. A remote value like "2.5" or an empty string throws
        // FormatException, which propagates into FetchComplete.
        int newTimesShowVideo = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.SHOW_VIDEO_RATE).StringValue);
        if (StartGameManager.Instance._saveGame._TimesShowVideo != newTimesShowVideo)
        {
            StartGameManager.Instance._saveGame._TimesShowVideo = newTimesShowVideo;
            isSaveGame = true;
        }

        int newTimeShowSecond = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.SHOW_ADS_SECOND).StringValue);
        if (StartGameManager.Instance._saveGame._TimeShowSecond != newTimeShowSecond)
        {
            StartGameManager.Instance._saveGame._TimeShowSecond = newTimeShowSecond;
            isSaveGame = true;
        }

        // Only the exact string "1" enables the flag; "0" or anything else clears it.
        bool newAdsEnable = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.NEW_ADS_ENABLE).StringValue.Equals("1") ? true : false;
        if (newAdsEnable != StartGameManager.Instance._saveGame.newAdsEnable)
        {
            StartGameManager.Instance._saveGame.newAdsEnable = newAdsEnable;
            isSaveGame = true;
        }

        // Index i pairs the ADS_FLATFORM[i] and ADS_TYPE[i] keys with the same slot in the save
        // arrays. A string that matches no branch, for example "unity", leaves that slot
        // unchanged.
        for (int i = 0; i < FirebaseRemoteConstant.ADS_DEFINE_TOTAL; i++)
        {
            string newAdsFlatForm = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_FLATFORM[i]).StringValue;
            if (newAdsFlatForm.Equals("UNI"))
            {
                if (StartGameManager.Instance._saveGame.adsFlatform[i] != FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_UNITY)
                {
                    StartGameManager.Instance._saveGame.adsFlatform[i] = FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_UNITY;
                    isSaveGame = true;
                }
            }
            else if (newAdsFlatForm.Equals("TAPDAQ"))
            {
                if (StartGameManager.Instance._saveGame.adsFlatform[i] != FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_TAPDAQ)
                {
                    StartGameManager.Instance._saveGame.adsFlatform[i] = FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_TAPDAQ;
                    isSaveGame = true;
                }
            }

            // Three type strings are recognised; any other value keeps the saved ad type for this
            // slot.
            string newAdsType = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_TYPE[i]).StringValue;
            if(newAdsType.Equals("Interstitial"))
            {
                if (StartGameManager.Instance._saveGame.adsType[i] != FirebaseRemoteConstant.enumAdsType.ADS_TYPE_INTERSTITIAL)
                {
                    StartGameManager.Instance._saveGame.adsType[i] = FirebaseRemoteConstant.enumAdsType.ADS_TYPE_INTERSTITIAL;
                    isSaveGame = true;
                }
            }
            else if (newAdsType.Equals("Video"))
            {
                if (StartGameManager.Instance._saveGame.adsType[i] != FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO)
                {
                    StartGameManager.Instance._saveGame.adsType[i] = FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO;
                    isSaveGame = true;
                }
            }
            else if (newAdsType.Equals("Reward"))
            {
                if (StartGameManager.Instance._saveGame.adsType[i] != FirebaseRemoteConstant.enumAdsType.ADS_TYPE_REWARD)
                {
                    StartGameManager.Instance._saveGame.adsType[i] = FirebaseRemoteConstant.enumAdsType.ADS_TYPE_REWARD;
                    isSaveGame = true;
                }
            }
        }

        // The five free-gift values reuse newDesignValue and the same parse, compare and assign
        // steps. A parse failure on any of them also skips the save below.
        int newDesignValue = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.DESIGN_FREEGIFT_NUM_COIN).StringValue);
        if (newDesignValue != StartGameManager.Instance._saveGame.designNumCoinAGift)
        {
            StartGameManager.Instance._saveGame.designNumCoinAGift = newDesignValue;
            isSaveGame = true;
        }

        newDesignValue = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.DESIGN_FREEGIFT_COUNT_PLAY).StringValue);
        if (newDesignValue != StartGameManager.Instance._saveGame.designNumPlayForAGift)
        {
            StartGameManager.Instance._saveGame.designNumPlayForAGift = newDesignValue;
            isSaveGame = true;
        }

        newDesignValue = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.DESIGN_FREEGIFT_COUNT_VIEW).StringValue);
        if (newDesignValue != StartGameManager.Instance._saveGame.designViewAdsAGift)
        {
            StartGameManager.Instance._saveGame.designViewAdsAGift = newDesignValue;
            isSaveGame = true;
        }

        newDesignValue = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.DESIGN_FREEGIFT_TIME_RESPAW).StringValue);
        if (newDesignValue != StartGameManager.Instance._saveGame.designtimingInteruptForAGift)
        {
            StartGameManager.Instance._saveGame.designtimingInteruptForAGift = newDesignValue;
            isSaveGame = true;
        }

        newDesignValue = int.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.DESIGN_FREEGIFT_MAX_ONDAY).StringValue);
        if (newDesignValue != StartGameManager.Instance._saveGame.designMaxGiftADay)
        {
            StartGameManager.Instance._saveGame.designMaxGiftADay = newDesignValue;
            isSaveGame = true;
        }

        // Save file
        if (isSaveGame)
        {
            // Runs at most once per call, and only when at least one field differed, so an
            // unchanged config causes no write.
            SaveGameManager.SaveGame();
        }
    }
    /// <summary>
    /// Only logs the selected values and changes no state. The version and control balance are
    /// converted through LongValue; the rest are printed as raw strings.
    /// </summary>
    public void DisplayData()
    {
        Debug.Log("<>===### Firebase Remote Config DisplayData");

        Debug.Log(String.Format("<>===### GAME_VERSION : {0}", (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.GAME_VERSION).LongValue));
        Debug.Log(String.Format("<>===### FIREBASE_CONTROL_BALANCE : {0}", (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.FIREBASE_CONTROL_BALANCE).LongValue));
        Debug.Log(String.Format("<>===### Match_Join_Seconds : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.MATCH_JOIN_SECONDS).StringValue));
        Debug.Log(String.Format("<>===### Match_Seconds : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.MATCH_SECONDS).StringValue));

        Debug.Log(String.Format("<>===### ONLINEMODE_ACTIVE : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ONLINEMODE_ACTIVE).StringValue));

        Debug.Log(String.Format("<>===### LEVELAI_MAX : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_MAX).StringValue));
        Debug.Log(String.Format("<>===### LEVELAI_MIN : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_MIN).StringValue));
        Debug.Log(String.Format("<>===### LEVELAI_COUNT : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_COUNT).StringValue));
        Debug.Log(String.Format("<>===### NewAdsEnable : {0}", FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.NEW_ADS_ENABLE).StringValue));
    }

    /// <summary>
    /// The remote version is compared with the version stored in the save data. For example, remote
    /// 12 against saved 10 calls UIException.MoveIn(2), while an equal or lower remote value does
    /// nothing.
    /// </summary>
    public void CheckVersion()
    {
        int gameVersion = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.GAME_VERSION).LongValue;
        Debug.Log(String.Format("<>===### gameVersion : {0}", gameVersion));

        if (gameVersion > StartGameManager.Instance._saveGame._versionCode)
        {
            // Show popup message
            UIException.Instance.MoveIn(2);
        }
    }

    /// <summary>
    /// Returns the activated value, or the registered default of 90. The value 120 is used only if
    /// the read or its conversion throws.
    /// </summary>
    public int Get_Match_Seconds()
    {
        int result = 120;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.MATCH_SECONDS).LongValue;
        }
        catch(Exception ex)
        {
            result = 120;
            Debug.LogError(String.Format("<====### Error when Get_Match_Seconds : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The catch fallback of 30 differs from the registered default of 15.
    /// </summary>
    public int Get_Match_Join_Seconds()
    {
        int result = 30;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.MATCH_JOIN_SECONDS).LongValue;
        }
        catch (Exception ex)
        {
            result = 30;
            Debug.LogError(String.Format("<====### Error when Get_Match_Join_Seconds : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The catch fallback of 180 differs from the registered default of 120.
    /// </summary>
    public int Get_Match_Refresh_Seconds()
    {
        int result = 180;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.MATCH_REFRESH_SECONDS).LongValue;
        }
        catch (Exception ex)
        {
            result = 180;
            Debug.LogError(String.Format("<====### Error when Get_Match_Refresh_Seconds : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// SUN_TO_MINUTES has no entry in the defaults that Initialize registers. Without a server
    /// value, the result depends on what Remote Config returns for an unknown key; 10 is used only
    /// if that read throws.
    /// </summary>
    public int GetSun_To_Minutes()
    {
        int result = 10;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.SUN_TO_MINUTES).LongValue;
        }
        catch (Exception ex)
        {
            result = 10;
            Debug.Log(String.Format("<====### Error when Sun_To_Minutes : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// There is no try here, so any exception from the read propagates to the caller.
    /// </summary>
    public int GetGameVersion()
    {
        return (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.GAME_VERSION).LongValue;
    }

    /// <summary>
    /// Returns six values in a fixed order: index 0 holds FIREBASE_CONTROL_BALANCE, and indices 1–5
    /// hold the 1st through 5th play values. There is no fallback on exceptions.
    /// </summary>
    public List<int> GetFIREBASE_CONTROL_BALANCE()
    {
        List<int> result = new List<int>();
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.FIREBASE_CONTROL_BALANCE).LongValue);
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_1ST).LongValue);
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_2ND).LongValue);
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_3RD).LongValue);
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_4TH).LongValue);
        result.Add((int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CONTROL_BALANCE_PLAY_5TH).LongValue);
        return result;
    }

    /// <summary>
    /// Builds a fresh list and overwrites the value of entries 0–7. If any single read throws, the
    /// whole list is replaced with a fresh one, so all eight items revert to their built-in values
    /// rather than keeping a partial remote set.
    /// </summary>
    public IAPItemList GetAPItemListFromFireBase()
    {
        var result = new IAPItemList();
        try
        {
            result.itemList[0].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_GOLD_PACK_1).StringValue;
            result.itemList[1].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_GOLD_PACK_2).StringValue;
            result.itemList[2].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_GOLD_PACK_3).StringValue;
            result.itemList[3].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_GOLD_PACK_4).StringValue;
            result.itemList[4].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_SUN_PACK_1).StringValue;
            result.itemList[5].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_SUN_PACK_2).StringValue;
            result.itemList[6].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_SUN_PACK_3).StringValue;
            result.itemList[7].value = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.IAP_SUN_PACK_4).StringValue;
        }
        catch(Exception ex)
        {
            result = new IAPItemList();
            Debug.Log(String.Format("<>===### APItemList GetData Error : {0}", ex));
        }
        return result;
    }

    /// <summary>
    /// Only an exception triggers the fallback, so an empty string set remotely is returned as it
    /// is.
    /// </summary>
    public string GetROOF_URL()
    {
        var result = Roof_Url;
        try
        {
            result = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ROOF_URL).StringValue;
        }
        catch (Exception ex)
        {
            result = Roof_Url;
            Debug.Log(String.Format("<====### Error when GetROOF_URL : {0}", ex));
        }
        return result;
    }

    /// <summary>
    /// Same pattern as GetROOF_URL: the Room_DefaultTest fallback applies only when the read
    /// throws.
    /// </summary>
    public string GetROOM_TEST_PATH()
    {
        var result = Room_DefaultTest;
        try
        {
            result = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ROOM_TEST_PATH).StringValue;
        }
        catch (Exception ex)
        {
            result = Room_DefaultTest;
            Debug.Log(String.Format("<====### Error when GetROOM_TEST_PATH : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// Same pattern, with Room_DefaultReal as the fallback.
    /// </summary>
    public string GetROOM_REAL_PATH()
    {
        var result = Room_DefaultReal;
        try
        {
            result = FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ROOM_REAL_PATH).StringValue;
        }
        catch (Exception ex)
        {
            result = Room_DefaultReal;
            Debug.Log(String.Format("<====### Error when GetROOM_REAL_PATH : {0}", ex));
        }
        return result;
    }

    /// <summary>
    /// The catch fallback of 180 differs from the registered default of 3.
    /// </summary>
    public int GetAds_open_menu_time()
    {
        int result = 180;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_OPEN_MENU_TIME).LongValue;
        }
        catch (Exception ex)
        {
            result = 180;
            Debug.Log(String.Format("<====### Error when GetAds_open_menu_time : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The catch fallback of 10 matches the registered default.
    /// </summary>
    public int GetAds_open_box_cooldown_time()
    {
        int result = 10;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_OPEN_BOX_COOLDOWN_TIME).LongValue;
        }
        catch (Exception ex)
        {
            result = 10;
            Debug.Log(String.Format("<====### Error when GetAds_open_box_cooldown_time : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The catch fallback of 50 matches the registered default.
    /// </summary>
    public int GetAds_open_box_sun_price()
    {
        int result = 50;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ADS_OPEN_BOX_SUN_PRICE).LongValue;
        }
        catch (Exception ex)
        {
            result = 50;
            Debug.Log(String.Format("<====### Error when GetAds_open_box_sun_price : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The tutorial check runs before any config read. For example, a remote value of 1 still
    /// returns 0 until _isDoneTutorial is true.
    /// </summary>
    public int Get_OnlineMode_Active()
    {
        int result = 0;
        if(!StartGameManager.Instance._saveGame._isDoneTutorial)
        {
            return 0;
        }
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.ONLINEMODE_ACTIVE).LongValue;
        }
        catch (Exception ex)
        {
            result = 0;
            Debug.LogError(String.Format("<====### Error when Get_OnlineMode_Active : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The fallback of 11 matches the registered default.
    /// </summary>
    public int Get_LevelAI_Max()
    {
        int result = 11;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_MAX).LongValue;
        }
        catch (Exception ex)
        {
            result = 11;
            Debug.LogError(String.Format("<====### Error when Get_LevelAI_Max : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The fallback of 0 matches the registered default.
    /// </summary>
    public int Get_LevelAI_Min()
    {
        int result = 0;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_MIN).LongValue;
        }
        catch (Exception ex)
        {
            result = 0;
            Debug.LogError(String.Format("<====### Error when Get_LevelAI_Min : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The catch fallback of 0 differs from the registered default of 3.
    /// </summary>
    public int Get_LevelAI_Count()
    {
        int result = 0;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.LEVELAI_COUNT).LongValue;
        }
        catch (Exception ex)
        {
            result = 0;
            Debug.LogError(String.Format("<====### Error when Get_LevelAI_Count : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The fallback reads FoodManager at call time, so FoodManager.Instance must exist whenever
    /// this is called.
    /// </summary>
    public int Get_Optimize_LimitFood()
    {
        int result = FoodManager.Instance._totalFood;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.OPTIMIZE_LIMITFOOD).LongValue;
        }
        catch (Exception ex)
        {
            result = FoodManager.Instance._totalFood;
            Debug.LogError(String.Format("<====### Error when Get_Optimize_LimitFood : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The fallback of 20 matches the registered default.
    /// </summary>
    public int Get_Optimize_LimitBot()
    {
        int result = 20;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.OPTIMIZE_LIMITBOT).LongValue;
        }
        catch (Exception ex)
        {
            result = 20;
            Debug.LogError(String.Format("<====### Error when Get_Optimize_LimitBot : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// Parsed from the string because the value is fractional; the decimal mark is a dot
    /// whatever the device locale.
    /// </summary>
    public float Get_TimeSynpot_Server()
    {
        // The catch fallback of 0.5 differs from the registered default of 0.75.
        float result = 0.5f;
        try
        {
            result = float.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.TIMESYNPOT_SERVER).StringValue, CultureInfo.InvariantCulture);
        }
        catch (Exception ex)
        {
            result = 0.5f;
            Debug.LogError(String.Format("<====### Error when Get_TimeSynpot_Server : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The fallback of 5 matches the registered default.
    /// </summary>
    public int Get_CC_Room_Limit()
    {
        int result = 5;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.CC_ROOM_LIMIT).LongValue;
        }
        catch (Exception ex)
        {
            result = 5;
            Debug.LogError(String.Format("<====### Error when Get_CC_Room_Limit : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The integer default "3" parses to 3.0f, and the same invariant-culture parse accepts
    /// fractional remote values.
    /// </summary>
    public float Get_Time_Limit_Join_Room()
    {
        float result = 3.0f;
        try
        {
            result = float.Parse(FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.TIME_LIMIT_JOIN_ROOM).StringValue, CultureInfo.InvariantCulture);
        }
        catch (Exception ex)
        {
            result = 3.0f;
            Debug.LogError(String.Format("<====### Error when Get_Time_Limit_Join_Room : {0}", ex));
        }

        return result;
    }

    /// <summary>
    /// The local quality setting overrides the remote value. With effects disabled this always
    /// returns 1, even when the remote value is 0.
    /// </summary>
    public int Get_Optimate_Effect()
    {
        int result = 0;
        try
        {
            result = (int)FirebaseRemoteConfig.GetValue(FirebaseRemoteConstant.OPTIMIZE_EFFECT).LongValue;
        }
        catch (Exception ex)
        {
            result = 0;
            Debug.LogError(String.Format("<====### Error when Get_Optimate_Effect : {0}", ex));
        }

        if (QualitySettingManager.Instance.IsDisableEffect())
        {
            result = 1;
        }

        return result;
    }
}
