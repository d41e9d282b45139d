/*
 * Lists the uncommon-tier bugs as ID and name pairs in a ScriptableObject. Bug_Uncommon copies its
 * two constructor strings into ID and Name. Bug_UncommonItemList adds thirty-two rows, U001
 * through U032, in ID order when constructed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class Bug_Uncommon
{
    /// <summary>
    /// Each ID is the tier letter U with a zero-padded three-digit number, so string order matches
    /// list order.
    /// </summary>
    public string ID;
    public string Name;		

    public Bug_Uncommon()
	{

	}

    /// <summary>
    /// Assignment is by position, and both parameters are strings, so a call with the ID and name
    /// swapped still compiles.
    /// </summary>
    public Bug_Uncommon(string ID,string Name)	{

        this.ID = ID; 
        this.Name = Name; 
	}
	
}

public class Bug_UncommonItemList : ScriptableObject 
{
    public List<Bug_Uncommon> itemList;

    public Bug_UncommonItemList()
	{
		// When a saved asset loads, Unity's deserialization replaces this list, so the rows below
		// fill only a new instance.
		itemList = new List<Bug_Uncommon>();

        // U001 is at index 0 and U032 at index 31, since the IDs have no gaps.
        itemList.Add(new Bug_Uncommon("U001", "Monkey"));
        itemList.Add(new Bug_Uncommon("U002", "Panda"));
        itemList.Add(new Bug_Uncommon("U003", "Starry Fish"));
        itemList.Add(new Bug_Uncommon("U004", "Whaly"));
        itemList.Add(new Bug_Uncommon("U005", "Barbarian Potion"));
        itemList.Add(new Bug_Uncommon("U006", "Confusion Potion"));
        itemList.Add(new Bug_Uncommon("U007", "Death Potion"));
        itemList.Add(new Bug_Uncommon("U008", "Heartbreak Potion"));
        itemList.Add(new Bug_Uncommon("U009", "Olaf"));
        itemList.Add(new Bug_Uncommon("U010", "King"));
        itemList.Add(new Bug_Uncommon("U011", "Royal Guard"));
        itemList.Add(new Bug_Uncommon("U012", "Shield"));
        itemList.Add(new Bug_Uncommon("U013", "Sword"));
        itemList.Add(new Bug_Uncommon("U014", "Chicka"));
        itemList.Add(new Bug_Uncommon("U015", "Meowles"));
        itemList.Add(new Bug_Uncommon("U016", "Solar Flare"));
        itemList.Add(new Bug_Uncommon("U017", "Explosive Danger"));
        itemList.Add(new Bug_Uncommon("U018", "Mighty Hammer"));
        itemList.Add(new Bug_Uncommon("U019", "Powerful Thunder"));
        itemList.Add(new Bug_Uncommon("U020", "Almighty Fire"));
        itemList.Add(new Bug_Uncommon("U021", "Peaceful Sky"));
        itemList.Add(new Bug_Uncommon("U022", "Wind"));
        itemList.Add(new Bug_Uncommon("U023", "Stripes"));
        itemList.Add(new Bug_Uncommon("U024", "Spots"));
        itemList.Add(new Bug_Uncommon("U025", "Stars"));
        itemList.Add(new Bug_Uncommon("U026", "Checkers"));
        itemList.Add(new Bug_Uncommon("U027", "Dartboard"));
        itemList.Add(new Bug_Uncommon("U028", "Golden River"));
        itemList.Add(new Bug_Uncommon("U029", "Gift Violet"));
        itemList.Add(new Bug_Uncommon("U030", "Ocean Dusk"));
        itemList.Add(new Bug_Uncommon("U031", "Mystic Wave"));
        itemList.Add(new Bug_Uncommon("U032", "Morning Dew"));

    }
}
