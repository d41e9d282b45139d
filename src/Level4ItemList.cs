/*
 * Bot rows for difficulty level 4: 6 chickens, two each of drain, kill, food and blind (1 + 4 / 3
 * is 2), and 6 random, so 6 + 8 + 6 makes 20.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level4ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level4ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "6"));
		// Factor 5 / 12: Accuracy 0.1 becomes about 0.042 and DodgePersent 95 about 40.
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.042", "40", "1", "0", "10", "1.3", "2"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.042", "21", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.083", "33", "2", "6", "10", "1.3", "2"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.083", "21", "1", "2", "10", "1.3", "2"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "6"));
	}
}
