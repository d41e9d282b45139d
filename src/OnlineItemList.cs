using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bots of one type in an online (or fake online) match.
/// </summary>
[System.Serializable()]
public class Online
{
	public string Num;

	public Online()
	{

	}

	public Online(string Num)
	{
		this.Num = Num;
	}
}

/// <summary>
/// Six rows, one per bot type 1 to 6 in BugAIItemList's order; the counts are that table's
/// SumBugON column (20 bots, 12 of them random).
/// </summary>
public class OnlineItemList : ScriptableObject
{
	public List<Online> itemList;

	public OnlineItemList()
	{
		itemList = new List<Online>();

		itemList.Add(new Online("0"));
		itemList.Add(new Online("2"));
		itemList.Add(new Online("2"));
		itemList.Add(new Online("2"));
		itemList.Add(new Online("2"));
		itemList.Add(new Online("12"));
	}
}
