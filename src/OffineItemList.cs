using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bots of one type in an offline match.
/// </summary>
[System.Serializable()]
public class Offine
{
	public string Num;

	public Offine()
	{

	}

	public Offine(string Num)
	{
		this.Num = Num;
	}
}

/// <summary>
/// Six rows, one per bot type 1 to 6 in BugAIItemList's order; the counts are that table's
/// SumBugOFF column (20 bots, all of type 1).
/// </summary>
public class OffineItemList : ScriptableObject
{
	public List<Offine> itemList;

	public OffineItemList()
	{
		itemList = new List<Offine>();

		itemList.Add(new Offine("20"));
		itemList.Add(new Offine("0"));
		itemList.Add(new Offine("0"));
		itemList.Add(new Offine("0"));
		itemList.Add(new Offine("0"));
		itemList.Add(new Offine("0"));
	}
}
