using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Free gift rules: plays before a gift shows, coins it gives, ads that can be watched for it,
/// seconds before it comes back by itself, and gifts allowed a day.
/// </summary>
[System.Serializable()]
public class Freegift
{
	public string PlayCount;
	public string Coin;
	public string OpenCount;
	public string RespawnSeconds;
	public string MaxonDay;

	public Freegift()
	{

	}

	public Freegift(string PlayCount, string Coin, string OpenCount, string RespawnSeconds, string MaxonDay)
	{
		this.PlayCount = PlayCount;
		this.Coin = Coin;
		this.OpenCount = OpenCount;
		this.RespawnSeconds = RespawnSeconds;
		this.MaxonDay = MaxonDay;
	}
}

/// <summary>
/// A single row, read at index 0 by StartGameManager at load. Values are whole numbers
/// (int.Parse).
/// </summary>
public class FreegiftItemList : ScriptableObject
{
	public List<Freegift> itemList;

	public FreegiftItemList()
	{
		itemList = new List<Freegift>();

		itemList.Add(new Freegift("3", "100", "1", "1800", "5"));
	}
}
