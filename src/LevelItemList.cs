using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Experience the player needs at this level to reach the next one; CurrentExp counts from 0
/// again after each level up.
/// </summary>
[System.Serializable()]
public class Level
{
	public string exp;

	public Level()
	{

	}

	public Level(string exp)
	{
		this.exp = exp;
	}
}

/// <summary>
/// Player levels: row i is read while CurrentLevel is i, and CurrentLevel equal to the row count is
/// the top level. Each level asks 100 more experience than the one before.
/// </summary>
public class LevelItemList : ScriptableObject
{
	public List<Level> itemList;

	public LevelItemList()
	{
		itemList = new List<Level>();

		itemList.Add(new Level("100"));
		itemList.Add(new Level("200"));
		itemList.Add(new Level("300"));
		itemList.Add(new Level("400"));
		itemList.Add(new Level("500"));
		itemList.Add(new Level("600"));
		itemList.Add(new Level("700"));
		itemList.Add(new Level("800"));
		itemList.Add(new Level("900"));
		itemList.Add(new Level("1000"));
		itemList.Add(new Level("1100"));
		itemList.Add(new Level("1200"));
		itemList.Add(new Level("1300"));
		itemList.Add(new Level("1400"));
		itemList.Add(new Level("1500"));
		itemList.Add(new Level("1600"));
		itemList.Add(new Level("1700"));
		itemList.Add(new Level("1800"));
		itemList.Add(new Level("1900"));
		itemList.Add(new Level("2000"));
	}
}
