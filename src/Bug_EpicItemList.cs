/*
 * Lists the epic-tier bugs as ID and name pairs. Bug_Epic copies both strings into fields, and
 * Bug_EpicItemList adds ten rows, E001 to E010, in order when constructed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class Bug_Epic
{
    public string ID;
    public string Name;		

    public Bug_Epic()
	{

	}

    public Bug_Epic(string ID,string Name)	{

        this.ID = ID; 
        this.Name = Name; 
	}
	
}

public class Bug_EpicItemList : ScriptableObject 
{
    public List<Bug_Epic> itemList;

    public Bug_EpicItemList()
	{
		itemList = new List<Bug_Epic>();

        // The IDs run without gaps, so E001 is at index 0 and E010 at index 9.
        itemList.Add(new Bug_Epic("E001", "Penguin"));
        itemList.Add(new Bug_Epic("E002", "Mars"));
        itemList.Add(new Bug_Epic("E003", "Bats"));
        itemList.Add(new Bug_Epic("E004", "Skelly"));
        // The name "Moon" is also used by a rare-tier row, so names do not identify a single row
        // across tiers.
        itemList.Add(new Bug_Epic("E005", "Moon"));
        itemList.Add(new Bug_Epic("E006", "Star"));
        itemList.Add(new Bug_Epic("E007", "Basketball"));
        itemList.Add(new Bug_Epic("E008", "Brainy"));
        itemList.Add(new Bug_Epic("E009", "Gear"));
        itemList.Add(new Bug_Epic("E010", "Lightning Storm"));

    }
}
