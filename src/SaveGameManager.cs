/*
 * Loads, migrates and saves the player's save data held on StartGameManager. LoadGame makes fresh
 * data when nothing loads, filling the list of unowned bug skins. Otherwise it brings the loaded
 * data up to the current version code and saves only if migration ran. SaveGame bumps a save
 * counter and migrates older data before writing through GameDataHelper.
 */
using System.Collections.Generic;
using Firebase.RemoteConfig;
using Weldenex;
using UnityEngine;
using UnityEngine.UI;

public class SaveGameManager
{
    
    /// <summary>
    /// Precondition: StartGameManager.Instance must already hold the data, since that object is the
    /// one counted and written.
    /// </summary>
    public static void SaveGame()
    {
        var saveData = StartGameManager.Instance._saveGame;
        // Incremented on every call, including the first write of fresh data.
        saveData.SaveGameId += 1;
        if (saveData._versionCode >= GameDataHelper.CURRENT_VERSION_CODE)
            GameDataHelper.SavePlayerData(saveData);
        else
        {
            SynsNewVersionCode(saveData);
            GameDataHelper.SavePlayerData(saveData);
        }
    }

    public static SaveGameData LoadGame()
    {
        // The as cast yields null both when nothing comes back and when the loaded object is not a
        // SaveGameData, so either case falls through to fresh data.
        var gameData = GameDataHelper.LoadPlayerData() as SaveGameData;
        if (gameData == null)
        {
            gameData = new SaveGameData();
            // AddListNotHave reads SkinManager.Instance, so the skin lists must be ready before
            // LoadGame runs.
            AddListNotHave(gameData);
            // SaveGame writes StartGameManager's save object, so the new data is put there first.
            StartGameManager.Instance._saveGame = gameData;
            SaveGame();
            Debug.Log("No game saved!");
        }
        else
        {
            StartGameManager.Instance._saveGame = gameData;
            // Migration changes the data in place and returns true only when it ran, so data
            // already at the current code is not rewritten on load.
            if (SynsNewVersionCode(gameData))
                SaveGame();
        }

        return gameData;
    }

    /// <summary>
    /// Returns false and changes nothing when the stored code is at or above the current one;
    /// otherwise it runs the missing steps and stamps the current code.
    /// </summary>
    public static bool SynsNewVersionCode(SaveGameData saveData)
    {
        if (saveData._versionCode >= GameDataHelper.CURRENT_VERSION_CODE)
            return false;
		Debug.Log("<Q>==## version code: " + saveData._versionCode);
        // Each step after the stored version up to and including the current one runs in order, so
        // data at version 3 gets steps 4, 5 and on. A step must only fill fields its version
        // introduced; codes without a case do nothing.
        for (int vc = saveData._versionCode + 1; vc <= GameDataHelper.CURRENT_VERSION_CODE; vc++)
        {
            switch (vc)
            {
                case 1:
                    saveData.CountOpenedBud = 0;
                    saveData._IsCanAddGoodBud = true;
                    break;
                case 2:
                    saveData.DateAddBud = System.DateTime.Now;
                    break;
                case 3:
                    saveData.ListBugNotHave = new List<BugSkinModel>();
                    AddListNotHave(saveData);
                    break;
                case 4:
                    saveData.isNotifyEnable = true;
                    break;
                case 5:
                    saveData.dayCurrent = 864000000000;
                    saveData.hasRated = false;
                    saveData.rateNextDay = saveData.dayCurrent;
                    saveData.notifyNextDay = saveData.dayCurrent;
                    saveData.hasPopUpNotifyAuth = false;
                    break;
                case 6:
                    saveData.numFreeGiftCollectADay = 0;
                    break;
                case 7:
                    saveData.adsFlatform = new FirebaseRemoteConstant.enumAdsFlatform[FirebaseRemoteConstant.ADS_DEFINE_TOTAL];
                    saveData.adsType = new FirebaseRemoteConstant.enumAdsType[FirebaseRemoteConstant.ADS_DEFINE_TOTAL];
                    for (int i = 0; i < FirebaseRemoteConstant.ADS_DEFINE_TOTAL; i++)
                    {
                        if (saveData.adsFlatform != null) saveData.adsFlatform[i] = FirebaseRemoteConstant.enumAdsFlatform.ADS_FLATFORM_UNITY;
                        if (saveData.adsType != null) saveData.adsType[i] = FirebaseRemoteConstant.enumAdsType.ADS_TYPE_VIDEO;
                    }

                    saveData.numShowAdsPopUp = 0;
                    saveData.newAdsEnable = true;
                    break;
                case 8:
                    // The first interrupt time lands 48 hours after this migration step runs.
                    saveData.timeInterupt = System.DateTime.Now + System.TimeSpan.FromHours(48);
                    saveData.designNumCoinAGift = 0;
                    saveData.designViewAdsAGift = 0;
                    saveData.designtimingInteruptForAGift = 0;
                    saveData.designMaxGiftADay = 0;
                    break;
                case 9:
                    saveData._isLogState = 0;
                    break;
                case 10:
                    saveData.timeInteruptForFlower = System.DateTime.Now;
                    break;
				case 16:
					break;
            }
        }

        // Stamped after all steps so the next call returns false from the early check.
        saveData._versionCode = GameDataHelper.CURRENT_VERSION_CODE;
        return true;
    }

    /// <summary>
    /// Builds one entry per skin index, counting from 1 up to each list's count, for rarities 0
    /// through 4 in order, then drops any that FindSkin reports as already owned. With 3 common and
    /// 2 uncommon skins, the list starts as indexes 1, 2, 3 at rarity 0, then 1, 2 at rarity 1,
    /// before removal.
    /// </summary>
    private static void AddListNotHave(SaveGameData saveData)
    {
        int bugRare = 0;
        // Replaces any existing list, so the list made by migration step 3 is overwritten here.
        saveData.ListBugNotHave = new List<BugSkinModel>();
        for (int i = 1; i < SkinManager.Instance.GetBug_CommonItemList().itemList.Count + 1; i++)
        {
            saveData.ListBugNotHave.Add(new BugSkinModel(i, bugRare, 1));
        }

        bugRare = 1;
        for (int i = 1; i < SkinManager.Instance.GetBug_UncommonItemList().itemList.Count + 1; i++)
        {
            saveData.ListBugNotHave.Add(new BugSkinModel(i, bugRare, 1));
        }

        bugRare = 2;
        for (int i = 1; i < SkinManager.Instance.GetBug_RareItemList().itemList.Count + 1; i++)
        {
            saveData.ListBugNotHave.Add(new BugSkinModel(i, bugRare, 1));
        }

        bugRare = 3;
        for (int i = 1; i < SkinManager.Instance.GetBug_EpicItemList().itemList.Count + 1; i++)
        {
            saveData.ListBugNotHave.Add(new BugSkinModel(i, bugRare, 1));
        }

        bugRare = 4;
        for (int i = 1; i < SkinManager.Instance.GetBug_LegendaryItemList().itemList.Count + 1; i++)
        {
            saveData.ListBugNotHave.Add(new BugSkinModel(i, bugRare, 1));
        }
       
		Debug.Log("saveData.ListBugNotHave 1: " + saveData.ListBugNotHave.Count);
        // Owned entries are gathered first and removed afterward, since removing from a list while
        // enumerating it throws.
        var removeList = new List<BugSkinModel>();
        foreach (var data in saveData.ListBugNotHave)
        {
            var skin = saveData.FindSkin(data.skinId, data.bugRare);
            if (skin != null)
            {
                removeList.Add(data);
            }
        }

        foreach (var ownedSkin in removeList)
        {
            saveData.ListBugNotHave.Remove(ownedSkin);
        }
		Debug.Log("saveData.ListBugNotHave 2: " + saveData.ListBugNotHave.Count);
    }
}
