using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One bot type's behaviour at a difficulty level: BugAI's columns plus Count, the bots of that
/// type in the match. Shared row of Level0ItemList to Level11ItemList.
/// </summary>
[System.Serializable()]
public class LevelAI
{
	public string BugType;
	public string TypeName;
	public string SearchArea;
	public string NomalFoodArea;
	public string BugArea;
	public string numberFoodBug;
	public string Accuracy;
	public string DodgePersent;
	public string DodgeArea;
	public string AvoidArea;
	public string ExpDefault;
	public string FoodMultiply;
	public string Count;

	public LevelAI()
	{

	}

	public LevelAI(string BugType, string TypeName, string SearchArea, string NomalFoodArea, string BugArea, string numberFoodBug, string Accuracy, string DodgePersent, string DodgeArea, string AvoidArea, string ExpDefault, string FoodMultiply, string Count)
	{
		this.BugType = BugType;
		this.TypeName = TypeName;
		this.SearchArea = SearchArea;
		this.NomalFoodArea = NomalFoodArea;
		this.BugArea = BugArea;
		this.numberFoodBug = numberFoodBug;
		this.Accuracy = Accuracy;
		this.DodgePersent = DodgePersent;
		this.DodgeArea = DodgeArea;
		this.AvoidArea = AvoidArea;
		this.ExpDefault = ExpDefault;
		this.FoodMultiply = FoodMultiply;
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

public class Level1ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level1ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "9"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.017", "16", "1", "0", "10", "1.3", "1"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.017", "8", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.033", "13", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.033", "8", "1", "2", "10", "1.3", "1"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "7"));
	}
}

public class Level2ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level2ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "8"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.025", "24", "1", "0", "10", "1.3", "1"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.025", "12", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.05", "20", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.05", "12", "1", "2", "10", "1.3", "1"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "8"));
	}
}

public class Level3ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level3ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "7"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.033", "32", "1", "0", "10", "1.3", "2"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.033", "17", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.067", "27", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.067", "17", "1", "2", "10", "1.3", "2"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "5"));
	}
}

public class Level4ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level4ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "6"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.042", "40", "1", "0", "10", "1.3", "2"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.042", "21", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.083", "33", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.083", "21", "1", "2", "10", "1.3", "2"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "6"));
	}
}

public class Level5ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level5ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "5"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.05", "48", "1", "0", "10", "1.3", "2"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.05", "25", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.1", "40", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.1", "25", "1", "2", "10", "1.3", "2"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "7"));
	}
}

public class Level6ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level6ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.058", "55", "1", "0", "10", "1.3", "3"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.058", "29", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.117", "47", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.117", "29", "1", "2", "10", "1.3", "3"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "4"));
	}
}

public class Level7ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level7ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.067", "63", "1", "0", "10", "1.3", "3"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.067", "33", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.133", "53", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.133", "33", "1", "2", "10", "1.3", "3"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "5"));
	}
}

public class Level8ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level8ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.075", "71", "1", "0", "10", "1.3", "3"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.075", "38", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.15", "60", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.15", "38", "1", "2", "10", "1.3", "3"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "6"));
	}
}

public class Level9ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level9ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "1"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.083", "79", "1", "0", "10", "1.3", "4"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.083", "42", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.167", "67", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.167", "42", "1", "2", "10", "1.3", "4"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "3"));
	}
}

public class Level10ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level10ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "0"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.092", "87", "1", "0", "10", "1.3", "4"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.092", "46", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.183", "73", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.183", "46", "1", "2", "10", "1.3", "4"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "4"));
	}
}

public class Level11ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level11ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "0"));
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.1", "95", "1", "0", "10", "1.3", "4"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.1", "50", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.2", "80", "2", "6", "10", "1.3", "4"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.2", "50", "1", "2", "10", "1.3", "4"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "4"));
	}
}
