/*
 * Lists the rare-tier bugs as ID and name pairs. Bug_Rare copies both strings into fields, and
 * Bug_RareItemList adds twenty rows, R001 to R020, in order when constructed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class Bug_Rare
{
    public string ID;
    public string Name;		

    public Bug_Rare()
	{

	}

    /// <summary>
    /// Arguments are assigned by position, and both are strings, so reversed arguments still
    /// compile.
    /// </summary>
    public Bug_Rare(string ID,string Name)	{

        this.ID = ID; 
        this.Name = Name; 
	}
	
}

public class Bug_RareItemList : ScriptableObject 
{
    public List<Bug_Rare> itemList;

    public Bug_RareItemList()
	{
		itemList = new List<Bug_Rare>();

        // With no gaps in the IDs, a row's index is its number minus one; for example, R010 is at
        // index 9.
        itemList.Add(new Bug_Rare("R001", "Frog"));
        itemList.Add(new Bug_Rare("R002", "Earth"));
        itemList.Add(new Bug_Rare("R003", "Saturn"));
        // "Moon" also appears as E005 in the epic list, so rows are told apart by ID rather than
        // by Name.
        itemList.Add(new Bug_Rare("R004", "Moon"));
        itemList.Add(new Bug_Rare("R005", "Bob"));
        itemList.Add(new Bug_Rare("R006", "Jack"));
        itemList.Add(new Bug_Rare("R007", "Bruce"));
        itemList.Add(new Bug_Rare("R008", "Steve"));
        itemList.Add(new Bug_Rare("R009", "Wade"));
        itemList.Add(new Bug_Rare("R010", "North Star"));
        itemList.Add(new Bug_Rare("R011", "Beach"));
        itemList.Add(new Bug_Rare("R012", "Beach Ball"));
        itemList.Add(new Bug_Rare("R013", "Baseball"));
        itemList.Add(new Bug_Rare("R014", "Football"));
        itemList.Add(new Bug_Rare("R015", "Tennis Ball"));
        itemList.Add(new Bug_Rare("R016", "Robo"));
        itemList.Add(new Bug_Rare("R017", "Baum"));
        itemList.Add(new Bug_Rare("R018", "Rudolph"));
        itemList.Add(new Bug_Rare("R019", "Santa"));
        itemList.Add(new Bug_Rare("R020", "Woofles"));

    }
}
