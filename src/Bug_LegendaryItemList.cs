/*
 * Lists the legendary-tier bugs as ID and name pairs. Bug_Legendary stores both strings, and
 * Bug_LegendaryItemList adds five rows, L001 to L005, in order when constructed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class Bug_Legendary
{
    public string ID;
    public string Name;		

    public Bug_Legendary()
	{

	}

    public Bug_Legendary(string ID,string Name)	{

        this.ID = ID; 
        this.Name = Name; 
	}
	
}

public class Bug_LegendaryItemList : ScriptableObject 
{
    public List<Bug_Legendary> itemList;

    public Bug_LegendaryItemList()
	{
		itemList = new List<Bug_Legendary>();

        // L001 is at index 0 and L005 at index 4, the last of the five rows.
        itemList.Add(new Bug_Legendary("L001", "Diane"));
        itemList.Add(new Bug_Legendary("L002", "Sun"));
        itemList.Add(new Bug_Legendary("L003", "Core"));
        itemList.Add(new Bug_Legendary("L004", "Bunny"));
        itemList.Add(new Bug_Legendary("L005", "Sleepy Dawn"));

    }
}
