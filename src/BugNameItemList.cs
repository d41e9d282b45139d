using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Names shown over bots in online and fake online matches (NameBugManager picks rows 0 to 199 at
/// random, or the row the room's bot info names). 200 rows: every pairing of the 20 first words
/// with the 10 bug words, ids "1" to "200", each name at most 12 letters so none is cut.
/// </summary>
public class BugNameItemList : ScriptableObject
{
	public List<BugName> itemList;

	public BugNameItemList()
	{
		itemList = new List<BugName>();

		string[] first = { "Tiny", "Swift", "Lucky", "Fuzzy", "Shiny", "Brave", "Sleepy", "Jolly", "Zippy", "Mighty",
			"Sneaky", "Happy", "Grumpy", "Silly", "Rusty", "Dizzy", "Bouncy", "Spicy", "Snappy", "Cosmic" };
		string[] bug = { "Bug", "Ant", "Bee", "Moth", "Fly", "Tick", "Gnat", "Wasp", "Mite", "Flea" };
		for (int i = 0; i < 200; i++)
		{
			itemList.Add(new BugName((i + 1).ToString(), first[i % 20] + bug[i / 20]));
		}
	}
}
