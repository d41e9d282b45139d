using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One bot type's behaviour at a difficulty level: a BugAI row (its bot counts left empty) plus
/// Count, the bots of that type in the match. Shared row of Level0ItemList to Level11ItemList.
/// </summary>
[System.Serializable()]
public class LevelAI : BugAI
{
	public string Count;

	public LevelAI()
	{

	}

	public LevelAI(string BugType, string TypeName, string SearchArea, string NomalFoodArea, string BugArea, string numberFoodBug, string Accuracy, string DodgePersent, string DodgeArea, string AvoidArea, string ExpDefault, string FoodMultiply, string Count)
		: base(BugType, TypeName, SearchArea, NomalFoodArea, BugArea, numberFoodBug, Accuracy, DodgePersent, DodgeArea, AvoidArea, ExpDefault, FoodMultiply, null, null)
	{
		this.Count = Count;
	}
}

// Difficulty levels 0 to 11, picked by games played (PlayerManager/BOTManager.DesignLevelAI). Each
// holds six rows, bot types 1 to 6 in BugAIItemList's order, with that table's areas. Level L
// scales its Accuracy and DodgePersent by (L + 1) / 12, so level 11 equals BugAIItemList. Counts
// always make 20 bots: chicken 10 - L (at least 0), each of drain, kill, food and blind 1 + L / 3,
// and random the rest.
public class Level0ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level0ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "10"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.008", "8", "1", "0", "10", "1.3", "1"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.008", "4", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.017", "7", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.017", "4", "1", "2", "10", "1.3", "1"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "6"));
	}
}
