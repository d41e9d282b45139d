/*
 * Spawns and steps the bots of a round from per-slot design tables. Init first picks the stat
 * rows: online it loads one level table into BugAIDesign, chosen from the saved play count and
 * remote limits, while offline it replaces the three tables with fresh instances. SetMaxAI and
 * SetMinAI then fold those rows into per-stat extremes held in bugMaxModel and bugMinModel, and
 * AddBOTList clones BOTModel once per bot for slots 0 to 5, giving each clone a bug type of slot
 * plus one. UpdateBOT steps the bots on each call, and RemoveAllBot stops and destroys them.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

public class BOTManager : BrineZoObject
{
    /// <summary>
    /// Filled in Awake by passing it by reference to CreateSingleton.
    /// </summary>
    public static BOTManager Instance;
    /// <summary>
    /// Template for every bot: each spawn clones it and calls Init on the clone's BotCharacter, so
    /// it must carry that component. Spawning ends by deactivating it and Init reactivates it,
    /// because Instantiate gives the clone the template's active state.
    /// </summary>
    public GameObject BOTModel;
    /// <summary>
    /// MinRandomPlace and MaxRandomPlace bound the random local x and y of each spawned bot;
    /// Unity's float Random.Range can return either end of the range.
    /// </summary>
    public float MaxRandomPlace;
    public float MinRandomPlace;
    public float MaxRandomExp;
    public float MinRandomExp;
    /// <summary>
    /// Stat rows per slot. SetMaxAI, SetMinAI and AddBOTList index it up to 5, so it needs at least
    /// six rows when they run.
    /// </summary>
    public BugAIItemList BugAIDesign;
    /// <summary>
    /// Per-slot bot counts: online, BugOnline's Num sets the counts of slots 0 to 4; offline,
    /// BugOffline's Num sets the counts of slots 0 to 5.
    /// </summary>
    public OnlineItemList BugOnline;
    public OffineItemList BugOffline;
    /// <summary>
    /// After Init, bugAIMax holds the lowered values, not the raised ones, because SetMinAI runs
    /// second and reuses this field as its working copy.
    /// </summary>
    public BugAI bugAIMax;
    public BugAI bugAIMin;
    /// <summary>
    /// HideInInspector covers only bugMaxModel; bugMinModel on the next line stays visible in the
    /// Inspector.
    /// </summary>
    [HideInInspector]
    public BugAIModel bugMaxModel;
    public BugAIModel bugMinModel;
    public LevelUpItemList bugLevelUpItemList;
    /// <summary>
    /// Every bot spawned by AddBOTList or AddBOTFakeOnline, in spawn order; UpdateBOT indexes it
    /// and RemoveAllBot destroys its contents.
    /// </summary>
    public List<BotCharacter> _listBot;
    /// <summary>
    /// Gives every table and the bot list an instance before Init runs, so Init's online branch has
    /// a BugAIDesign to refill and a BugOffline to write counts into. Which rows these tables hold
    /// at this point depends on their own constructors.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton<BOTManager>(ref Instance);
        _listBot = new List<BotCharacter>();
        BugAIDesign = new BugAIItemList();
        BugOnline = new OnlineItemList();
        BugOffline = new OffineItemList();
        bugLevelUpItemList = new LevelUpItemList();
    }
    /// <summary>
    /// Runs setup in a fixed order: choose the stat rows, start a new bot list, reactivate the
    /// template, derive the extremes, then spawn. SetMaxAI, SetMinAI and AddBOTList all read the
    /// rows chosen first, so moving them ahead of the branch would make them use whatever tables
    /// were already there.
    /// </summary>
    public void Init()
    {
        // Online, the stat rows come from one level table; offline, all three tables are replaced
        // with fresh instances, so offline rows and counts are whatever their constructors give.
        if (PlayerController.Instance.isOnlineModeActive)
        {
            DesignLevelAI();
        }
        else
        {
            // Only the table objects are replaced, so the offline branch reads neither the saved
            // play count nor any remote value.
            BugAIDesign = new BugAIItemList();
            BugOnline = new OnlineItemList();
            BugOffline = new OffineItemList();
        }
        // Bots still in the old list are not destroyed here; RemoveAllBot is the method that
        // destroys them.
        _listBot = new List<BotCharacter>();
        // AddBOTList deactivates the template when it finishes; without this line the clones made
        // by a second Init would be inactive copies.
        BOTModel.SetActive(true);
        SetMaxAI();
        SetMinAI();
        AddBOTList();
    }
    /// <summary>
    /// Replaces BugAIDesign.itemList with the rows of one level table and copies each row's Count
    /// into BugOffline.itemList at the same index, so BugOffline needs at least as many rows as the
    /// chosen table.
    /// </summary>
    private void DesignLevelAI()
    {
        // A new list is assigned before the switch, so every case, including default, discards the
        // previous rows.
        BugAIDesign.itemList = new List<BugAI>();
        int countPlay = 0;
        int indexPlay = -1;
        // The starting values 0 and -1 are overwritten at once; the level depends only on the
        // saved play count and three remote values.
        countPlay = StartGameManager.Instance._saveGame.CountPlay;
        // Integer division, so the level rises by one every Get_LevelAI_Count plays, starting at
        // Get_LevelAI_Min. With 7 plays, a count of 3 and a minimum of 1: 7 / 3 = 2, plus 1 gives
        // level 3. A count of 0 makes this division throw DivideByZeroException.
        indexPlay = countPlay / FirebaseRemoteController.Instance.Get_LevelAI_Count() + FirebaseRemoteController.Instance.Get_LevelAI_Min();
        // Only the upper limit is enforced. A level with no matching case, such as a negative one
        // or one above 11, leaves itemList empty, while the itemList[5] reads in SetMaxAI need at
        // least six rows.
        if (indexPlay > FirebaseRemoteController.Instance.Get_LevelAI_Max())
        {
            indexPlay = FirebaseRemoteController.Instance.Get_LevelAI_Max();
        }
        BugAI itemTempBugAI = new BugAI();
        Debug.Log("Max : " + FirebaseRemoteController.Instance.Get_LevelAI_Max());
        Debug.Log("Min : " + FirebaseRemoteController.Instance.Get_LevelAI_Min());
        Debug.Log("countPlay : " + countPlay);
        Debug.Log("indexPlay : " + indexPlay);
        // Each of the twelve cases does the same copy from a different level table type: it builds
        // a new BugAI per row and copies twelve fields by hand. A field added to BugAI must be
        // added to every case, or it keeps whatever a new BugAI holds.
        switch (indexPlay)
        {
            case 0:
                Level0ItemList LevelBugAIList0 = new Level0ItemList();
                for (int i = 0; i < LevelBugAIList0.itemList.Count; i++)
                {
                    // A fresh BugAI per row is needed: reusing one instance would make every entry
                    // in the list the same object, holding the last row's values.
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList0.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList0.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList0.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList0.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList0.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList0.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList0.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList0.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList0.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList0.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList0.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList0.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    // The level table's Count goes into BugOffline's Num, not BugOnline's, at the
                    // same index as the stat row.
                    BugOffline.itemList[i].Num = LevelBugAIList0.itemList[i].Count;
                }
                break;
            case 1:
                Level1ItemList LevelBugAIList1 = new Level1ItemList();
                for (int i = 0; i < LevelBugAIList1.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList1.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList1.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList1.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList1.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList1.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList1.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList1.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList1.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList1.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList1.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList1.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList1.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList1.itemList[i].Count;
                }
                break;
            case 2:
                Level2ItemList LevelBugAIList2 = new Level2ItemList();
                for (int i = 0; i < LevelBugAIList2.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList2.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList2.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList2.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList2.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList2.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList2.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList2.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList2.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList2.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList2.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList2.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList2.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList2.itemList[i].Count;
                }
                break;
            case 3:
                Level3ItemList LevelBugAIList3 = new Level3ItemList();
                for (int i = 0; i < LevelBugAIList3.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList3.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList3.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList3.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList3.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList3.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList3.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList3.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList3.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList3.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList3.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList3.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList3.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList3.itemList[i].Count;
                }
                break;
            case 4:
                Level4ItemList LevelBugAIList4 = new Level4ItemList();
                for (int i = 0; i < LevelBugAIList4.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList4.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList4.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList4.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList4.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList4.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList4.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList4.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList4.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList4.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList4.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList4.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList4.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList4.itemList[i].Count;
                }
                break;
            case 5:
                Level5ItemList LevelBugAIList5 = new Level5ItemList();
                for (int i = 0; i < LevelBugAIList5.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList5.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList5.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList5.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList5.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList5.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList5.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList5.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList5.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList5.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList5.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList5.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList5.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList5.itemList[i].Count;
                }
                break;
            case 6:
                Level6ItemList LevelBugAIList6 = new Level6ItemList();
                for (int i = 0; i < LevelBugAIList6.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList6.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList6.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList6.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList6.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList6.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList6.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList6.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList6.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList6.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList6.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList6.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList6.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList6.itemList[i].Count;
                }
                break;
            case 7:
                Level7ItemList LevelBugAIList7 = new Level7ItemList();
                for (int i = 0; i < LevelBugAIList7.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList7.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList7.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList7.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList7.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList7.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList7.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList7.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList7.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList7.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList7.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList7.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList7.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList7.itemList[i].Count;
                }
                break;
            case 8:
                Level8ItemList LevelBugAIList8 = new Level8ItemList();
                for (int i = 0; i < LevelBugAIList8.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList8.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList8.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList8.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList8.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList8.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList8.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList8.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList8.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList8.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList8.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList8.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList8.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList8.itemList[i].Count;
                }
                break;
            case 9:
                Level9ItemList LevelBugAIList9 = new Level9ItemList();
                for (int i = 0; i < LevelBugAIList9.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList9.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList9.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList9.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList9.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList9.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList9.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList9.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList9.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList9.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList9.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList9.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList9.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList9.itemList[i].Count;
                }
                break;
            case 10:
                Level10ItemList LevelBugAIList10 = new Level10ItemList();
                for (int i = 0; i < LevelBugAIList10.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList10.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList10.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList10.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList10.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList10.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList10.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList10.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList10.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList10.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList10.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList10.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList10.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList10.itemList[i].Count;
                }
                break;
            case 11:
                Level11ItemList LevelBugAIList11 = new Level11ItemList();
                for (int i = 0; i < LevelBugAIList11.itemList.Count; i++)
                {
                    itemTempBugAI = new BugAI();
                    itemTempBugAI.Accuracy = LevelBugAIList11.itemList[i].Accuracy;
                    itemTempBugAI.AvoidArea = LevelBugAIList11.itemList[i].AvoidArea;
                    itemTempBugAI.BugArea = LevelBugAIList11.itemList[i].BugArea;
                    itemTempBugAI.BugType = LevelBugAIList11.itemList[i].BugType;
                    itemTempBugAI.DodgeArea = LevelBugAIList11.itemList[i].DodgeArea;
                    itemTempBugAI.DodgePersent = LevelBugAIList11.itemList[i].DodgePersent;
                    itemTempBugAI.NomalFoodArea = LevelBugAIList11.itemList[i].NomalFoodArea;
                    itemTempBugAI.numberFoodBug = LevelBugAIList11.itemList[i].numberFoodBug;
                    itemTempBugAI.SearchArea = LevelBugAIList11.itemList[i].SearchArea;
                    itemTempBugAI.TypeName = LevelBugAIList11.itemList[i].TypeName;
                    itemTempBugAI.FoodMultiply = LevelBugAIList11.itemList[i].FoodMultiply;
                    itemTempBugAI.ExpDefault = LevelBugAIList11.itemList[i].ExpDefault;
                    BugAIDesign.itemList.Add(itemTempBugAI);
                    BugOffline.itemList[i].Num = LevelBugAIList11.itemList[i].Count;
                }
                break;
            // No table is read here; BugAIDesign.itemList stays the empty list created above.
            default:
                break;
        }
    }
    /// <summary>
    /// Starts from a copy of entry 5 and raises each stat on its own to the largest value found in
    /// any entry. The result can mix stats from different entries. For example, SearchArea values
    /// "3", "7.5" and "5" give "7.5".
    /// </summary>
    public void SetMaxAI()
    {
        // The JSON round trip gives a separate object, so the raises below change bugAIMax and not
        // row 5 of BugAIDesign. Row 5 is only the starting point; the loop still checks it along
        // with every other row.
        bugAIMax = JsonConvert.DeserializeObject<BugAI>(JsonConvert.SerializeObject(BugAIDesign.itemList[5]));
        BugAI bugAITemp;
        for (int i = 0; i < BugAIDesign.itemList.Count; i++)
        {
            // bugAITemp refers to the row itself and is only read.
            bugAITemp = BugAIDesign.itemList[i];
            // Values are compared as numbers, not as text, so "10" beats "9". float.Parse reads a
            // dot as the decimal mark on every device and throws on text that is not a number.
            if (float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.SearchArea, CultureInfo.InvariantCulture))
            {
                // The text is copied, not the parsed number, so the row's own formatting carries
                // over to bugAIMax: "7.50" stays "7.50".
                bugAIMax.SearchArea = bugAITemp.SearchArea;
            }
            if (float.Parse(bugAIMax.NomalFoodArea, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.NomalFoodArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.NomalFoodArea = bugAITemp.NomalFoodArea;
            }
            if (float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.BugArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.BugArea = bugAITemp.BugArea;
            }
            if (float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.numberFoodBug, CultureInfo.InvariantCulture))
            {
                bugAIMax.numberFoodBug = bugAITemp.numberFoodBug;
            }
            if (float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.Accuracy, CultureInfo.InvariantCulture))
            {
                bugAIMax.Accuracy = bugAITemp.Accuracy;
            }
            if (float.Parse(bugAIMax.DodgePersent, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.DodgePersent, CultureInfo.InvariantCulture))
            {
                bugAIMax.DodgePersent = bugAITemp.DodgePersent;
            }
            if (float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.DodgeArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.DodgeArea = bugAITemp.DodgeArea;
            }
            if (float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.AvoidArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.AvoidArea = bugAITemp.AvoidArea;
            }
            if (float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.FoodMultiply, CultureInfo.InvariantCulture))
            {
                bugAIMax.FoodMultiply = bugAITemp.FoodMultiply;
            }
            if (float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture) < float.Parse(bugAITemp.ExpDefault, CultureInfo.InvariantCulture))
            {
                bugAIMax.ExpDefault = bugAITemp.ExpDefault;
            }
        }
        // The model keeps the maxima as parsed values. NomalFoodArea and DodgePersent go through
        // DesignHelper.ExcelToInt instead of float.Parse, even though the loop above compared them
        // as floats.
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
    /// <summary>
    /// Mirror of SetMaxAI: starts from a copy of row 5, lowers each stat on its own to the smallest
    /// value in any row, then stores the result in bugMinModel. Its working copy is written into
    /// bugAIMax, replacing what SetMaxAI left there. bugMaxModel is unaffected because it already
    /// holds parsed values. Example: SearchArea values "3", "7.5" and "5" give "3".
    /// </summary>
    public void SetMinAI()
    {
        bugAIMax = JsonConvert.DeserializeObject<BugAI>(JsonConvert.SerializeObject(BugAIDesign.itemList[5]));
        BugAI bugAITemp;
        for (int i = 0; i < BugAIDesign.itemList.Count; i++)
        {
            // Row 5 is skipped because the copy already starts with its values, so comparing
            // against it could change nothing.
            if (i == 5)
                continue;
            bugAITemp = BugAIDesign.itemList[i];
            // Same invariant-culture numeric comparison as in SetMaxAI; a row holding text that is
            // not a number throws here.
            if (float.Parse(bugAIMax.SearchArea, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.SearchArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.SearchArea = bugAITemp.SearchArea;
            }
            if (float.Parse(bugAIMax.NomalFoodArea, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.NomalFoodArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.NomalFoodArea = bugAITemp.NomalFoodArea;
            }
            if (float.Parse(bugAIMax.BugArea, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.BugArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.BugArea = bugAITemp.BugArea;
            }
            if (float.Parse(bugAIMax.numberFoodBug, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.numberFoodBug, CultureInfo.InvariantCulture))
            {
                bugAIMax.numberFoodBug = bugAITemp.numberFoodBug;
            }
            if (float.Parse(bugAIMax.Accuracy, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.Accuracy, CultureInfo.InvariantCulture))
            {
                bugAIMax.Accuracy = bugAITemp.Accuracy;
            }
            if (float.Parse(bugAIMax.DodgePersent, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.DodgePersent, CultureInfo.InvariantCulture))
            {
                bugAIMax.DodgePersent = bugAITemp.DodgePersent;
            }
            if (float.Parse(bugAIMax.DodgeArea, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.DodgeArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.DodgeArea = bugAITemp.DodgeArea;
            }
            if (float.Parse(bugAIMax.AvoidArea, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.AvoidArea, CultureInfo.InvariantCulture))
            {
                bugAIMax.AvoidArea = bugAITemp.AvoidArea;
            }
            if (float.Parse(bugAIMax.FoodMultiply, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.FoodMultiply, CultureInfo.InvariantCulture))
            {
                bugAIMax.FoodMultiply = bugAITemp.FoodMultiply;
            }
            if (float.Parse(bugAIMax.ExpDefault, CultureInfo.InvariantCulture) > float.Parse(bugAITemp.ExpDefault, CultureInfo.InvariantCulture))
            {
                bugAIMax.ExpDefault = bugAITemp.ExpDefault;
            }
        }
        // Built with the same conversions as bugMaxModel, including DesignHelper.ExcelToInt for
        // NomalFoodArea and DodgePersent.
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
    /// Spawns PlayerController.Instance.GetTotalBot() bots, all from slot 5 with bug type 6,
    /// instead of the per-slot counts AddBOTList uses. Like AddBOTList, it appends to _listBot and
    /// deactivates the template, so BOTModel must be active again before either one spawns a second
    /// time.
    /// </summary>
    public void AddBOTFakeOnline()
    {
        int index = 5;
        // These reads still require each of the three tables to have at least six rows, or the
        // indexer throws.
        BugAI bugAITemp = BugAIDesign.itemList[index];
        Online onlineTemp = BugOnline.itemList[index];
        Offine offlineTemp = BugOffline.itemList[index];
        // The count is the whole bot total, so this method spawns no bot of any other slot.
        int count = PlayerController.Instance.GetTotalBot();
        for (int i = 0; i < count; i++)
        {
            // Instantiate with no parent makes the clone a root object, so the local positions set
            // next are world positions.
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            // x and y are drawn separately from the same range, so bots land inside a square; z is
            // 15 for every bot.
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            // Init receives the slot plus one, so slot 5 becomes bug type 6; BotCharacter hands
            // types under 99 to its BOTKiller.
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        Debug.Log("_listBot : " + _listBot.Count);
        BOTModel.SetActive(false);
    }
    /// <summary>
    /// Spawns bots slot by slot for slots 0 to 5, giving each a bug type of slot plus one. Slots 0
    /// to 4 take their counts from BugOnline online or from BugOffline offline. Slot 5 takes
    /// BugOffline's count offline, but online it takes whatever is left of GetTotalBot() after
    /// slots 0 to 4. Online, the total therefore equals GetTotalBot() unless the first five slots
    /// already exceed it.
    /// </summary>
    public void AddBOTList()
    {
        int totalNumberBOT = 0;
        int index = 0;
        BugAI bugAITemp = BugAIDesign.itemList[index];
        Online onlineTemp = BugOnline.itemList[index];
        Offine offlineTemp = BugOffline.itemList[index];
        // Num goes through DesignHelper.ExcelToInt; the online count is taken first and replaced
        // when online mode is off.
        int count = DesignHelper.ExcelToInt(onlineTemp.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        // The running total of slots 0 to 4 is read only by the online branch of slot 5.
        totalNumberBOT += count;
        // A count of zero or less spawns nothing for this slot.
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        // The next four blocks repeat the slot 0 block for slots 1 to 4, so a change to spawning
        // has to be made in each of them, in the slot 5 block and in AddBOTFakeOnline.
        index = 1;
        bugAITemp = BugAIDesign.itemList[index];
        onlineTemp = BugOnline.itemList[index];
        offlineTemp = BugOffline.itemList[index];
        count = DesignHelper.ExcelToInt(onlineTemp.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        totalNumberBOT += count;
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        index = 2;
        bugAITemp = BugAIDesign.itemList[index];
        onlineTemp = BugOnline.itemList[index];
        offlineTemp = BugOffline.itemList[index];
        count = DesignHelper.ExcelToInt(onlineTemp.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        totalNumberBOT += count;
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        index = 3;
        bugAITemp = BugAIDesign.itemList[index];
        onlineTemp = BugOnline.itemList[index];
        offlineTemp = BugOffline.itemList[index];
        count = DesignHelper.ExcelToInt(onlineTemp.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        totalNumberBOT += count;
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        index = 4;
        bugAITemp = BugAIDesign.itemList[index];
        onlineTemp = BugOnline.itemList[index];
        offlineTemp = BugOffline.itemList[index];
        count = DesignHelper.ExcelToInt(onlineTemp.Num);
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        totalNumberBOT += count;
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        // Slot 5 is not added to totalNumberBOT, and online it does not read BugOnline's Num at
        // all.
        index = 5;
        bugAITemp = BugAIDesign.itemList[index];
        onlineTemp = BugOnline.itemList[index];
        offlineTemp = BugOffline.itemList[index];
        if (!PlayerController.Instance.isOnlineModeActive)
        {
            // Offline, slot 5 uses its own BugOffline count like the other slots, and the sum is
            // not checked against GetTotalBot().
            count = DesignHelper.ExcelToInt(offlineTemp.Num);
        }
        else
        {
            // Example: GetTotalBot() returns 20 and slots 0 to 4 spawned 3, 3, 4, 2 and 2 bots, 14
            // in all, so 6 bots of type 6 fill the rest. If the first five slots total more than
            // 20, count is negative and the loop below spawns none.
            count = PlayerController.Instance.GetTotalBot() - totalNumberBOT;
            Debug.Log("Random Bot : " + PlayerController.Instance.GetTotalBot());
            Debug.Log("Random Bot : " + count);
        }
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(BOTModel, Vector3.zero, BOTModel.transform.rotation);
            item.transform.SetLocalPositionZ(15);
            item.transform.SetLocalPositionX(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.SetLocalPositionY(Random.Range(MinRandomPlace, MaxRandomPlace));
            item.transform.GetComponent<BotCharacter>().Init(index + 1);
            _listBot.Add(item.transform.GetComponent<BotCharacter>());
        }
        Debug.Log("_listBot Offline : " + _listBot.Count);
        // The clones made above stay active; only the template is hidden, and Init turns it back
        // on before the next spawn.
        BOTModel.SetActive(false);
    }
    /// <summary>
    /// Steps each bot once by calling FixedUpdateObject in list order. The loop bound is
    /// GetTotalBot(), not _listBot.Count, so _listBot must hold at least that many bots or the
    /// indexer throws, and bots beyond that count are not stepped. In offline mode the list size is
    /// the sum of the BugOffline counts, which this bound does not read.
    /// </summary>
    public void UpdateBOT()
    {
        for (int i = 0; i < PlayerController.Instance.GetTotalBot(); i++)
        {
            _listBot[i].FixedUpdateObject();
        }
    }
    /// <summary>
    /// Stops each bot's coroOnlive coroutine through this manager, destroys the bot's GameObject,
    /// and then starts a new empty list.
    /// </summary>
    public void RemoveAllBot()
    {
        foreach (BotCharacter item in _listBot)
        {
            // Every bot spawned by this manager has a bug type of 1 to 6, so getKiller() returns
            // the BOTKiller fetched in its Init. A bot of type 99 or more has no BOTKiller, so
            // this line would throw for it.
            if (item.getKiller().coroOnlive != null)
                StopCoroutine(item.getKiller().coroOnlive);
            // Unity's Destroy takes effect at the end of the frame, so the objects still exist
            // until then, but the list below no longer refers to them.
            Destroy(item.gameObject);
        }
        _listBot = new List<BotCharacter>();
    }
}
