/*
 * Bot rows for difficulty level 6: 4 chickens, three each of drain, kill, food and blind (1 + 6 /
 * 3), and 4 random, so 4 + 12 + 4 makes 20.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level6ItemList : ScriptableObject
{
	public List<LevelAI> itemList;

	public Level6ItemList()
	{
		itemList = new List<LevelAI>();

		itemList.Add(new LevelAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "4"));
		// Factor 7 / 12: Accuracy 0.1 becomes about 0.058 and DodgePersent 80 about 47.
		itemList.Add(new LevelAI("2", "drain", "6", "8", "6", "10", "0.058", "55", "1", "0", "10", "1.3", "3"));
		itemList.Add(new LevelAI("3", "kill", "6", "8", "6", "1", "0.058", "29", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("4", "food", "6", "8", "0", "5", "0.117", "47", "2", "6", "10", "1.3", "3"));
		itemList.Add(new LevelAI("5", "blind", "1", "8", "6", "1", "0.117", "29", "1", "2", "10", "1.3", "3"));
		itemList.Add(new LevelAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "4"));
	}
}
