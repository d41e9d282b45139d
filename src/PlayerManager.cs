/*
 * Builds and drives the match's population of bug characters: bots first, then human players, all
 * kept in one list. Init builds the per-type AI tuning from the play count and remote settings,
 * reduces it to per-field maximum and minimum models, spawns the bots, and then maps bot index
 * ranges into areas. Human players are added later by AddPlayerBug, so their list indices come
 * after every bot. UpdatePlayer, UpdateBotRef and UpLevelAllRefBot rely on that layout and on the
 * area table to choose which entries to tick. RemovePlayerBug only flags an entry and leaves it in
 * the list, while RemoveAllPlayer destroys everything and starts a fresh list.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

public class PlayerManager : BrineZoObject
{

    /// <summary>
    /// Set through CreateSingleton in Awake, so other components can reach this manager only after
    /// Awake has run.
    /// </summary>
    public static PlayerManager Instance;
    /// <summary>
    /// Template that every bot and player is cloned from. It is switched on just before cloning so
    /// the clones start active, and switched off again once spawning is done.
    /// </summary>
    public GameObject PlayerModel;
    /// <summary>
    /// Together with MinRandomPlace, this bounds the random X and Y spawn coordinates used for both
    /// bots and players.
    /// </summary>
    public float MaxRandomPlace;
    public float MinRandomPlace;
    /// <summary>
    /// Per-type AI tuning. It is filled by DesignLevelAI and read by SetMaxAI, SetMinAI and
    /// AddBOTList, which index entries 0 to 5 directly.
    /// </summary>
    private BugAIItemList BugAIDesign;
    /// <summary>
    /// Per-type bot counts for online play. Num holds a string that DesignHelper.ExcelToInt turns
    /// into a number, and DesignLevelAI overwrites it from the chosen level table.
    /// </summary>
    private OnlineItemList BugOnline;
    /// <summary>
    /// Per-type bot counts for offline play. GetTotalBot can overwrite entry 0 from the remote bot
    /// limit.
    /// </summary>
    private OffineItemList BugOffline;
    public BugAI bugAIMax;
    public BugAI bugAIMin;
    [HideInInspector]
    public BugAIModel bugMaxModel;
    /// <summary>
    /// Numeric form of the per-field minimum across BugAIDesign, set by SetMinAI.
    /// </summary>
    public BugAIModel bugMinModel;
    public LevelUpItemList bugLevelUpItemList;
    /// <summary>
    /// Bots occupy the front of this list in type order, and human players are appended after them.
    /// Other methods find humans by starting at PlayerController.Instance.GetTotalBot().
    /// </summary>
    public List<PlayerCharacter> _listPlayer;

    /// <summary>
    /// Maps an area number to a two-element array {start, end}. The range is half-open and indexes
    /// into _listPlayer.
    /// </summary>
    public Dictionary<int, int[]> ListBotSplit;

    protected override void Awake()
    {
        // The base setup runs before the singleton is registered and before the containers are
        // created.
        base.Awake();
        CreateSingleton(ref Instance, false, false);
        // The containers are created here so that Init and the spawn methods never see null lists.
        // Their initial contents come from their own constructors.
        _listPlayer = new List<PlayerCharacter>();
        BugAIDesign = new BugAIItemList();
        BugOnline = new OnlineItemList();
        BugOffline = new OffineItemList();
        bugLevelUpItemList = new LevelUpItemList();

        
    }

    private void DesignLevelAI()
    {
        // The design list is rebuilt on each call. If indexPlay matches no case, the list is left
        // empty.
        BugAIDesign.itemList = new List<BugAI>();
        int countPlay = 0;
        try
        {
            // This reads the saved number of games played, which decides how hard the bots are.
            countPlay = StartGameManager.Instance._saveGame.CountPlay;
        }
        catch (System.Exception e)
        {
            Debug.LogError("<====##### Error Load Save PlayerManager/ConvertLevelToAIModel() : " + e);
            // If the save data can't be read, the play count is reset to zero and saved, so the
            // next match starts again from the easiest level.
            countPlay = 0;
            StartGameManager.Instance._saveGame.CountPlay = 0;
            SaveGameManager.SaveGame();
        }
        int indexPlay = 0;
        // Integer division gives one level step for every Get_LevelAI_Count() games, and
        // Get_LevelAI_Min() is the offset. For example, countPlay 7 with count 3 and min 1 gives 7
        // / 3 + 1 = 3. The count must not be zero, because integer division by zero throws.
        indexPlay = countPlay / FirebaseRemoteController.Instance.Get_LevelAI_Count() + FirebaseRemoteController.Instance.Get_LevelAI_Min();
        // Only an upper clamp is applied. If countPlay 7 gives 3 but the max is 2, indexPlay
        // becomes 2. Values outside 0 to 11 match no case below.
        if (indexPlay > FirebaseRemoteController.Instance.Get_LevelAI_Max())
        {
            indexPlay = FirebaseRemoteController.Instance.Get_LevelAI_Max();
        }
        BugAI bugAI = new BugAI();
        Debug.Log("Max : " + FirebaseRemoteController.Instance.Get_LevelAI_Max());
        Debug.Log("Min : " + FirebaseRemoteController.Instance.Get_LevelAI_Min());
        Debug.Log("countPlay : " + countPlay);
        Debug.Log("indexPlay : " + indexPlay);
        // Every case does the same work with a different level table. Each entry is copied into a
        // new BugAI and appended, and its Count is written into the BugOnline entry at the same
        // index. BugOnline therefore needs at least as many entries as the level table. Offline
        // counts are not touched here.
        switch (indexPlay)
        {
            case 0:
                Level0ItemList bugAIItemList0 = new Level0ItemList();
                for (int i = 0; i < bugAIItemList0.itemList.Count; i++)
                {
                    // A new BugAI is created per entry because the list stores references. Reusing
                    // one object would leave every slot pointing at the last entry's values.
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList0.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList0.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList0.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList0.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList0.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList0.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList0.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList0.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList0.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList0.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList0.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList0.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    // Only the online count for this type is replaced. AddBOTList later reads it
                    // to decide how many bots of this type to spawn.
                    BugOnline.itemList[i].Num = bugAIItemList0.itemList[i].Count;
                }
                break;
            case 1:
                Level1ItemList bugAIItemList1 = new Level1ItemList();
                for (int i = 0; i < bugAIItemList1.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList1.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList1.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList1.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList1.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList1.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList1.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList1.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList1.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList1.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList1.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList1.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList1.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList1.itemList[i].Count;
                }
                break;
            case 2:
                Level2ItemList bugAIItemList2 = new Level2ItemList();
                for (int i = 0; i < bugAIItemList2.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList2.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList2.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList2.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList2.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList2.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList2.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList2.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList2.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList2.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList2.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList2.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList2.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList2.itemList[i].Count;
                }
                break;
            case 3:
                Level3ItemList bugAIItemList3 = new Level3ItemList();
                for (int i = 0; i < bugAIItemList3.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList3.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList3.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList3.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList3.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList3.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList3.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList3.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList3.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList3.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList3.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList3.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList3.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList3.itemList[i].Count;
                }
                break;
            case 4:
                Level4ItemList bugAIItemList4 = new Level4ItemList();
                for (int i = 0; i < bugAIItemList4.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList4.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList4.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList4.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList4.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList4.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList4.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList4.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList4.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList4.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList4.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList4.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList4.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList4.itemList[i].Count;
                }
                break;
            case 5:
                Level5ItemList bugAIItemList5 = new Level5ItemList();
                for (int i = 0; i < bugAIItemList5.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList5.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList5.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList5.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList5.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList5.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList5.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList5.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList5.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList5.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList5.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList5.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList5.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList5.itemList[i].Count;
                }
                break;
            case 6:
                Level6ItemList bugAIItemList6 = new Level6ItemList();
                for (int i = 0; i < bugAIItemList6.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList6.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList6.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList6.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList6.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList6.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList6.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList6.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList6.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList6.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList6.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList6.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList6.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList6.itemList[i].Count;
                }
                break;
            case 7:
                Level7ItemList bugAIItemList7 = new Level7ItemList();
                for (int i = 0; i < bugAIItemList7.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList7.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList7.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList7.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList7.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList7.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList7.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList7.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList7.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList7.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList7.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList7.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList7.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList7.itemList[i].Count;
                }
                break;
            case 8:
                Level8ItemList bugAIItemList8 = new Level8ItemList();
                for (int i = 0; i < bugAIItemList8.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList8.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList8.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList8.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList8.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList8.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList8.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList8.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList8.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList8.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList8.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList8.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList8.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList8.itemList[i].Count;
                }
                break;
            case 9:
                Level9ItemList bugAIItemList9 = new Level9ItemList();
                for (int i = 0; i < bugAIItemList9.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList9.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList9.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList9.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList9.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList9.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList9.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList9.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList9.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList9.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList9.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList9.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList9.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList9.itemList[i].Count;
                }
                break;
            case 10:
                Level10ItemList bugAIItemList10 = new Level10ItemList();
                for (int i = 0; i < bugAIItemList10.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList10.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList10.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList10.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList10.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList10.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList10.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList10.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList10.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList10.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList10.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList10.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList10.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList10.itemList[i].Count;
                }
                break;
            case 11:
                Level11ItemList bugAIItemList11 = new Level11ItemList();
                for (int i = 0; i < bugAIItemList11.itemList.Count; i++)
                {
                    bugAI = new BugAI();
                    bugAI.Accuracy = bugAIItemList11.itemList[i].Accuracy;
                    bugAI.AvoidArea = bugAIItemList11.itemList[i].AvoidArea;
                    bugAI.BugArea = bugAIItemList11.itemList[i].BugArea;
                    bugAI.BugType = bugAIItemList11.itemList[i].BugType;
                    bugAI.DodgeArea = bugAIItemList11.itemList[i].DodgeArea;
                    bugAI.DodgePersent = bugAIItemList11.itemList[i].DodgePersent;
                    bugAI.NomalFoodArea = bugAIItemList11.itemList[i].NomalFoodArea;
                    bugAI.numberFoodBug = bugAIItemList11.itemList[i].numberFoodBug;
                    bugAI.SearchArea = bugAIItemList11.itemList[i].SearchArea;
                    bugAI.TypeName = bugAIItemList11.itemList[i].TypeName;
                    bugAI.FoodMultiply = bugAIItemList11.itemList[i].FoodMultiply;
                    bugAI.ExpDefault = bugAIItemList11.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(bugAI);
                    BugOnline.itemList[i].Num = bugAIItemList11.itemList[i].Count;
                }
                break;
        }
    }

    /// <summary>
    /// Adds up the configured bot counts for the current mode and online setting. In one branch it
    /// also writes the result back into the offline table.
    /// </summary>
    public int GetTotalBot()
    {
        int totalBot = 0;
        // When online is not disabled by the quality settings, the sum comes from the online or
        // offline table, depending on whether online mode is active.
        if (!QualitySettingManager.Instance.IsDisableOnline())
        {
            if (PlayerController.Instance.isOnlineModeActive)
            {
                for (int i = 0; i < BugOnline.itemList.Count; i++)
                {
                    totalBot += DesignHelper.ExcelToInt(BugOnline.itemList[i].Num);
                }
            }
            else
            {
                for (int i = 0; i < BugOffline.itemList.Count; i++)
                {
                    totalBot += DesignHelper.ExcelToInt(BugOffline.itemList[i].Num);
                }
            }
        }
        else if (PlayerController.Instance.isOnlineModeActive)
        {
            for (int i = 0; i < BugOnline.itemList.Count; i++)
            {
                totalBot += DesignHelper.ExcelToInt(BugOnline.itemList[i].Num);
            }
        }
        else
        {
            // Online is disabled and the match is offline. The remote bot limit is used with a
            // floor of 10, so a limit of 6 yields 10 and a limit of 25 yields 25.
            totalBot = FirebaseRemoteController.Instance.Get_Optimize_LimitBot();
            if (FirebaseRemoteController.Instance.Get_Optimize_LimitBot() < 10)
                totalBot = 10;
            // All offline bots are put under type 0 by writing the total into entry 0. The other
            // offline entries keep their Num, and they are not included in the value returned
            // here.
            BugOffline.itemList[0].Num = totalBot.ToString();
        }
        return totalBot;
    }

    /// <summary>
    /// Call order matters. The design list must be built before the max and min models read it.
    /// Bots must be spawned before the area table is used to tick them.
    /// </summary>
    public void Init()
    {
        // The design list is rebuilt from the level tables only in online or fake-online play.
        // Otherwise SetMaxAI and AddBOTList use whatever BugAIItemList holds from its constructor.
        if (PlayerController.Instance._isFakeOnline || PlayerController.Instance.isOnlineModeActive)
            DesignLevelAI();
        // The list is replaced without destroying earlier characters. RemoveAllPlayer is what
        // destroys them.
        _listPlayer = new List<PlayerCharacter>();
        // The template is made active so the bots cloned in AddBOTList start active. AddBOTList
        // switches it off at the end.
        PlayerModel.SetActive(true);
        SetMaxAI();
        SetMinAI();
        AddBOTList();
        InitListBotSplit();
    }

    /// <summary>
    /// Returns the live design list, not a copy, so a caller's changes are seen by this manager.
    /// </summary>
    public BugAIItemList GetBugAIItemList()
    {
        return BugAIDesign;
    }

    /// <summary>
    /// Builds bugMaxModel from the largest value of each field across all design entries. It starts
    /// from a copy of entry 5, so the list needs at least six entries. Fields are strings parsed
    /// with float.Parse. NomalFoodArea and DodgePersent go through ExcelToInt instead.
    /// </summary>
    public void SetMaxAI()
    {
        // Serializing and deserializing through JSON gives a separate object. Later assignments
        // therefore change the copy and not entry 5 inside BugAIDesign.
        bugAIMax = JsonConvert.DeserializeObject<BugAI>(JsonConvert.SerializeObject(BugAIDesign.itemList[5]));
        // Entry 5 is compared with itself too. That changes nothing, because a strict less-than
        // comparison never replaces an equal value.
        for (int i = 0; i < BugAIDesign.itemList.Count; i++)
        {
            BugAI _modelTemp = BugAIDesign.itemList[i];
            // Comparisons parse with the invariant culture, so a value such as "1.5" reads the
            // same on any device locale. A value that isn't a number throws a FormatException and
            // stops the method.
            if (float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.SearchArea, CultureInfo.InvariantCulture))
                bugAIMax.SearchArea = _modelTemp.SearchArea;
            if (float.Parse(bugAIMax.NomalFoodArea, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.NomalFoodArea, CultureInfo.InvariantCulture))
                bugAIMax.NomalFoodArea = _modelTemp.NomalFoodArea;
            if (float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.BugArea, CultureInfo.InvariantCulture))
                bugAIMax.BugArea = _modelTemp.BugArea;
            if (float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.numberFoodBug, CultureInfo.InvariantCulture))
                bugAIMax.numberFoodBug = _modelTemp.numberFoodBug;
            if (float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.Accuracy, CultureInfo.InvariantCulture))
                bugAIMax.Accuracy = _modelTemp.Accuracy;
            if (float.Parse(bugAIMax.DodgePersent, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.DodgePersent, CultureInfo.InvariantCulture))
                bugAIMax.DodgePersent = _modelTemp.DodgePersent;
            if (float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.DodgeArea, CultureInfo.InvariantCulture))
                bugAIMax.DodgeArea = _modelTemp.DodgeArea;
            if (float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.AvoidArea, CultureInfo.InvariantCulture))
                bugAIMax.AvoidArea = _modelTemp.AvoidArea;
            if (float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.FoodMultiply, CultureInfo.InvariantCulture))
                bugAIMax.FoodMultiply = _modelTemp.FoodMultiply;
            if (float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture) < float.Parse(_modelTemp.ExpDefault, CultureInfo.InvariantCulture))
                bugAIMax.ExpDefault = _modelTemp.ExpDefault;
        }

        // The winning strings are converted once into the float and int fields of a new model,
        // replacing any earlier bugMaxModel.
        bugMaxModel = new BugAIModel();
        bugMaxModel.SearchArea = float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture);
        bugMaxModel.NomalFoodArea = DesignHelper.ExcelToInt(bugAIMax.NomalFoodArea);
        bugMaxModel.BugArea = float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture);
        bugMaxModel.numberFoodBug = float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture);
        bugMaxModel.Accuracy = float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture);
        bugMaxModel.DodgePersent = DesignHelper.ExcelToInt(bugAIMax.DodgePersent);
        bugMaxModel.DodgeArea = float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture);
        bugMaxModel.AvoidArea = float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture);
        bugMaxModel.FoodMultiply = float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture);
        bugMaxModel.ExpDefault = float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture);
    }

    public void SetMinAI()
    {
        // The working copy is stored in bugAIMax, so after this method bugAIMax holds the
        // per-field minimums. bugMaxModel, built earlier, keeps the maximums.
        bugAIMax = JsonConvert.DeserializeObject<BugAI>(JsonConvert.SerializeObject(BugAIDesign.itemList[5]));

        for (int i = 0; i < BugAIDesign.itemList.Count; i++)
        {
            // Entry 5 is the starting point, so comparing it again is skipped.
            if (i == 5)
                continue;
            BugAI _modelTemp = BugAIDesign.itemList[i];
            // A value replaces the current one only when it is strictly smaller. With SearchArea
            // values "3", "1.5" and "2", the result is "1.5".
            if (float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.SearchArea, CultureInfo.InvariantCulture))
                bugAIMax.SearchArea = _modelTemp.SearchArea;
            if (float.Parse(bugAIMax.NomalFoodArea, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.NomalFoodArea, CultureInfo.InvariantCulture))
                bugAIMax.NomalFoodArea = _modelTemp.NomalFoodArea;
            if (float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.BugArea, CultureInfo.InvariantCulture))
                bugAIMax.BugArea = _modelTemp.BugArea;
            if (float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.numberFoodBug, CultureInfo.InvariantCulture))
                bugAIMax.numberFoodBug = _modelTemp.numberFoodBug;
            if (float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.Accuracy, CultureInfo.InvariantCulture))
                bugAIMax.Accuracy = _modelTemp.Accuracy;
            if (float.Parse(bugAIMax.DodgePersent, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.DodgePersent, CultureInfo.InvariantCulture))
                bugAIMax.DodgePersent = _modelTemp.DodgePersent;
            if (float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.DodgeArea, CultureInfo.InvariantCulture))
                bugAIMax.DodgeArea = _modelTemp.DodgeArea;
            if (float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.AvoidArea, CultureInfo.InvariantCulture))
                bugAIMax.AvoidArea = _modelTemp.AvoidArea;
            if (float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.FoodMultiply, CultureInfo.InvariantCulture))
                bugAIMax.FoodMultiply = _modelTemp.FoodMultiply;
            if (float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture) > float.Parse(_modelTemp.ExpDefault, CultureInfo.InvariantCulture))
                bugAIMax.ExpDefault = _modelTemp.ExpDefault;
        }

        // As with the max model, the chosen strings become numbers here. NomalFoodArea and
        // DodgePersent go through ExcelToInt, and the other fields go through float.Parse.
        bugMinModel = new BugAIModel();
        bugMinModel.SearchArea = float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture);
        bugMinModel.NomalFoodArea = DesignHelper.ExcelToInt(bugAIMax.NomalFoodArea);
        bugMinModel.BugArea = float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture);
        bugMinModel.numberFoodBug = float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture);
        bugMinModel.Accuracy = float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture);
        bugMinModel.DodgePersent = DesignHelper.ExcelToInt(bugAIMax.DodgePersent);
        bugMinModel.DodgeArea = float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture);
        bugMinModel.AvoidArea = float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture);
        bugMinModel.FoodMultiply = float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture);
        bugMinModel.ExpDefault = float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Adds one human player. The player is appended after every bot, which is where
    /// GetPlayerByUserId and UpdatePlayer look for human players.
    /// </summary>
    public void AddPlayerBug(int userid, string userName, int bugSkinType, int bugSkinId, Vector3 positionBug, int flagId)
    {
        // The template is switched on before cloning so the clone is active, and it is switched
        // off again below.
        PlayerModel.SetActive(true);
        // The player spawns at a random X and Y inside the place range, with Z at 0, unlike bots,
        // which sit at local Z 15.
        GameObject _player = Instantiate(PlayerModel, new Vector3(Random.Range(MaxRandomPlace, MinRandomPlace), Random.Range(MaxRandomPlace, MinRandomPlace), 0), PlayerModel.transform.rotation);
        // The player is set up with the value 100 together with the id, name, skin and flag passed
        // in.
        _player.transform.GetComponent<PlayerCharacter>().InitPlayer(100, userid,userName, bugSkinType, bugSkinId,flagId);
        _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
        _player.SetActive(true);
        PlayerModel.SetActive(false);
    }

    /// <summary>
    /// Spawns the bots for types 0 through 5 in order, so each type's bots form one block in
    /// _listPlayer. This needs at least six entries in the design, online and offline lists.
    /// </summary>
    public void AddBOTList()
    {
        // i is the running bot number across all types. It is passed to InitBot and matches the
        // bot's index in _listPlayer only when the list was empty beforehand, as it is after Init.
        int i = 0;
        int typeIndex = 0;
        BugAI bugAI = BugAIDesign.itemList[typeIndex];
        Online online = BugOnline.itemList[typeIndex];
        Offine offline = BugOffline.itemList[typeIndex];
        // The online count is the default, and the offline count replaces it when online mode is
        // off. For example, if type 0 has 4 bots and type 1 has 3, bots 0 to 3 are type 1 and bots
        // 4 to 6 are type 2.
        int BOTNumber = DesignHelper.ExcelToInt(online.Num);


        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);

        for (int j = 0; j < BOTNumber; j++)
        {
            // Each bot is cloned at the origin, then moved to local Z 15 and to a random X and Y
            // in the place range.
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            // InitBot receives a one-based type number (typeIndex + 1) and the running bot number.
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }
        typeIndex = 1;
        bugAI = BugAIDesign.itemList[typeIndex];
        online = BugOnline.itemList[typeIndex];
        offline = BugOffline.itemList[typeIndex];

        BOTNumber = DesignHelper.ExcelToInt(online.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);
        for (int j = 0; j < BOTNumber; j++)
        {
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }

        typeIndex = 2;
        bugAI = BugAIDesign.itemList[typeIndex];
        online = BugOnline.itemList[typeIndex];
        offline = BugOffline.itemList[typeIndex];
        BOTNumber = DesignHelper.ExcelToInt(online.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);
        for (int j = 0; j < BOTNumber; j++)
        {
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }

        typeIndex = 3;
        bugAI = BugAIDesign.itemList[typeIndex];
        online = BugOnline.itemList[typeIndex];
        offline = BugOffline.itemList[typeIndex];
        BOTNumber = DesignHelper.ExcelToInt(online.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);
        for (int j = 0; j < BOTNumber; j++)
        {
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }

        typeIndex = 4;
        bugAI = BugAIDesign.itemList[typeIndex];
        online = BugOnline.itemList[typeIndex];
        offline = BugOffline.itemList[typeIndex];
        BOTNumber = DesignHelper.ExcelToInt(online.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);
        for (int j = 0; j < BOTNumber; j++)
        {
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }

        typeIndex = 5;
        bugAI = BugAIDesign.itemList[typeIndex];
        online = BugOnline.itemList[typeIndex];
        offline = BugOffline.itemList[typeIndex];
        BOTNumber = DesignHelper.ExcelToInt(online.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
            BOTNumber = DesignHelper.ExcelToInt(offline.Num);
        for (int j = 0; j < BOTNumber; j++)
        {
            GameObject _player = Instantiate(PlayerModel, Vector3.zero, PlayerModel.transform.rotation);
            _player.transform.SetLocalPositionZ(15);
            _player.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            _player.transform.GetComponent<PlayerCharacter>().InitBot(typeIndex + 1, i);
            _listPlayer.Add(_player.transform.GetComponent<PlayerCharacter>());
            i++;
        }
        // In online or fake-online play, only the first limitBOT list entries stay active. With 26
        // bots and a limit of 20, entries 20 to 25 are switched off but stay in the list, so later
        // indices don't shift.
        if (PlayerController.Instance._isFakeOnline || PlayerController.Instance.isOnlineModeActive)
        {
            int limitBOT = 20;
            // The cap is 20 unless online is disabled by the quality settings, in which case the
            // remote optimize limit is used.
            if (QualitySettingManager.Instance.IsDisableOnline())
                limitBOT = FirebaseRemoteController.Instance.Get_Optimize_LimitBot();
            for (int j = limitBOT; j < _listPlayer.Count; j++)
            {
                PlayerCharacter script = _listPlayer[j];
                script.DisActiveBOT();
            }
        }


        // The template is switched off again so it doesn't act as a character in the scene.
        PlayerModel.SetActive(false);

    }

    /// <summary>
    /// Ticks every live human player. If any was ticked, it also ticks the bot areas 0 to 4 that
    /// the main character does not already reference.
    /// </summary>
    public void UpdatePlayer()
    {
        int tmpUpdateCount = 0;
        // The range starts just after the bots and covers one slot per user in the current room.
        // The bound is re-evaluated on every pass, and _listPlayer must hold at least that many
        // entries.
        for (int i = PlayerController.Instance.GetTotalBot(); i < PlayerController.Instance.GetTotalBot() + MultiplayerGame.Instance.mCurrentRoom.GetUserList().Count; i++)
        {
            PlayerCharacter script = _listPlayer[i];
            // Entries flagged by RemovePlayerBug stay in the list and are skipped here.
            if (script != null && !script._isRemoved)
            {
                script.UpdatePlayer();
                tmpUpdateCount++;
            }
        }


        if (tmpUpdateCount > 0)
        {
            // Only areas 0 to 4 are checked here, which cover list indices 0 to 19 in
            // ListBotSplit.
            int activeAreaTotal = 5;
            List<int> tmpActiveArea = new List<int>();
            for (int i = 0; i < activeAreaTotal; i++)
            {
                if (checkBotArea(i))
                    tmpActiveArea.Add(i);
            }
            if (tmpActiveArea.Count > 0)
            {
                for (int i = 0; i < tmpActiveArea.Count; i++)
                    UpdateBotArea(tmpActiveArea[i]);
            }
        }
    }
    /// <summary>
    /// Returns true when the area number is not in the main character's botRefArea list. An empty
    /// list therefore makes every area count as free.
    /// </summary>
    public bool checkBotArea(int index)
    {
        foreach (int i in MainCharacterController.Instance.botRefArea)
        {
            if (i == index)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Calls UpdatePlayer on each bot in the area's half-open range. An area number that has no
    /// entry makes the dictionary throw, and _listPlayer must hold at least the range's end index.
    /// </summary>
    public void UpdateBotArea(int index)
    {
        int tmpBotStart = ListBotSplit[index][0];
        int tmpBotEnd = ListBotSplit[index][1];
        for (int i = tmpBotStart; i < tmpBotEnd; i++)
        {
            _listPlayer[i].UpdatePlayer();
        }
    }

    /// <summary>
    /// Rebuilds the area table. Areas 0 to 4 are consecutive blocks of four from 0 to 20, area 5
    /// starts at 22, area 6 spans nine indices (26 to 35), and list indices 20 and 21 belong to no
    /// area.
    /// </summary>
    public void InitListBotSplit()
    {
        ListBotSplit = new Dictionary<int, int[]>();
        ListBotSplit.Add(0, new int[] { 0, 4 });
        ListBotSplit.Add(1, new int[] { 4, 8 });
        ListBotSplit.Add(2, new int[] { 8, 12 });
        ListBotSplit.Add(3, new int[] { 12, 16 });
        ListBotSplit.Add(4, new int[] { 16, 20 });
        ListBotSplit.Add(5, new int[] { 22, 26 });
        ListBotSplit.Add(6, new int[] { 26, 35 });
        ListBotSplit.Add(7, new int[] { 35, 40 });
        ListBotSplit.Add(8, new int[] { 40, 45 });
        ListBotSplit.Add(9, new int[] { 45, 50 });

    }
    /// <summary>
    /// In offline or fake-online play, every bot from 0 to PlayerController's bot total is
    /// refreshed. Otherwise only the bots in the areas listed by botRefArea are refreshed.
    /// </summary>
    public void UpdateBotRef()
    {
        if (PlayerController.Instance._isFakeOnline || !PlayerController.Instance.isOnlineModeActive)
        {
            for (int i = 0; i < PlayerController.Instance.GetTotalBot(); i++)
                _listPlayer[i].UpdateRefBOT();
        }
        else
        {
            // An area number appears in botRefArea once for each time it is listed. Listing it
            // twice refreshes its bots twice.
            foreach (int j in MainCharacterController.Instance.botRefArea)
            {
                int tmpBotStart = ListBotSplit[j][0];
                int tmpBotEnd = ListBotSplit[j][1];
                for (int i = tmpBotStart; i < tmpBotEnd; i++)
                {
                    _listPlayer[i].UpdateRefBOT();
                }
            }
          
        }
    }

    /// <summary>
    /// Levels up every bot in the areas listed by botRefArea, whatever the current mode, using the
    /// same half-open ranges as UpdateBotArea.
    /// </summary>
    public void UpLevelAllRefBot()
    {
        foreach (int j in MainCharacterController.Instance.botRefArea)
        {
            int tmpBotStart = ListBotSplit[j][0];
            int tmpBotEnd = ListBotSplit[j][1];
            for (int i = tmpBotStart; i < tmpBotEnd; i++)
            {
                _listPlayer[i].UpLevelBOT();
            }
        }
    }

    /// <summary>
    /// Looks up a human player by user id. If one is found, it is marked dead and removed and then
    /// deactivated, and an unknown id does nothing. The entry is kept in _listPlayer so the indices
    /// of later players stay the same.
    /// </summary>
    public void RemovePlayerBug(int userID)
    {
        PlayerCharacter player = GetPlayerByUserId(userID);
        if (player != null)
        {
            player.YouDie = true;
            player._isRemoved = true;
            player.DisActiveBOT();
            Debug.Log("<====### Dis Active " + player.BugName);
        }
    }

    /// <summary>
    /// Returns the entry at that list index with no range check, so an index outside the list
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public PlayerCharacter GetPlayer(int index)
    {
        return _listPlayer[index];
    }

    /// <summary>
    /// Only the part of the list after PlayerController's bot total is searched, so bots are never
    /// matched. The first entry with that user id is returned, and null is returned when none
    /// matches or no human entries exist.
    /// </summary>
    public PlayerCharacter GetPlayerByUserId(int userId)
    {
        if (PlayerController.Instance.GetTotalBot() < _listPlayer.Count)
        {
            for (int i = PlayerController.Instance.GetTotalBot(); i < _listPlayer.Count; i++)
                if (_listPlayer[i].BugUserID == userId)
                    return _listPlayer[i];
        }
        return null;
    }

    /// <summary>
    /// Destroys every character and every name label, then replaces both lists. This is what clears
    /// the scene between matches.
    /// </summary>
    public void RemoveAllPlayer()
    {
        foreach (PlayerCharacter player in _listPlayer)
        {
            // A Unity object that has already been destroyed compares equal to null, so it is
            // skipped here rather than destroyed again.
            if (player != null)
            {
                Destroy(player.gameObject);
            }
        }
        foreach (TextMesh text in NameBugManager.Instance._listText)
        {
            if (text != null)
            {
                Destroy(text.gameObject);
            }
        }
        // The name label list belongs to NameBugManager. It is replaced here so no destroyed
        // labels stay in it.
        NameBugManager.Instance._listText = new List<TextMesh>();

        _listPlayer = new List<PlayerCharacter>();
    }
}
