/*
 * Lists the common-tier bugs as ID and name pairs in a ScriptableObject. Bug_Common copies its two
 * constructor strings into ID and Name. Bug_CommonItemList adds sixty rows, C001 through C060, in
 * ID order when constructed. Because the IDs have no gaps, a row's index is its number minus one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class Bug_Common
{
    /// <summary>
    /// Each ID is the tier letter C plus a zero-padded three-digit number, so plain string order
    /// matches list order.
    /// </summary>
    public string ID;
    public string Name;		

    public Bug_Common()
	{

	}

    /// <summary>
    /// Assignment is by position, and both parameters are strings, so passing the name and ID
    /// reversed still compiles.
    /// </summary>
    public Bug_Common(string ID,string Name)	{

        this.ID = ID; 
        this.Name = Name; 
	}
	
}

public class Bug_CommonItemList : ScriptableObject 
{
    public List<Bug_Common> itemList;

    public Bug_CommonItemList()
	{
		// When a saved asset loads, Unity's deserialization replaces this list, so these rows
		// apply only to new instances.
		itemList = new List<Bug_Common>();

        // For example, C001 "Blue" is at index 0 and C060 "Old Artifact" at index 59, for a count
        // of 60.
        itemList.Add(new Bug_Common("C001", "Blue"));
        itemList.Add(new Bug_Common("C002", "Goldy"));
        itemList.Add(new Bug_Common("C003", "Green"));
        itemList.Add(new Bug_Common("C004", "Violet"));
        itemList.Add(new Bug_Common("C005", "Lavender"));
        itemList.Add(new Bug_Common("C006", "Lily"));
        itemList.Add(new Bug_Common("C007", "Rose"));
        itemList.Add(new Bug_Common("C008", "Sakura"));
        itemList.Add(new Bug_Common("C009", "Blue Car"));
        itemList.Add(new Bug_Common("C010", "Yellow Car"));
        itemList.Add(new Bug_Common("C011", "Red Car"));
        itemList.Add(new Bug_Common("C012", "Gold Car"));
        itemList.Add(new Bug_Common("C013", "Mangosteen"));
        itemList.Add(new Bug_Common("C014", "Peach"));
        itemList.Add(new Bug_Common("C015", "Tomato"));
        itemList.Add(new Bug_Common("C016", "Watermelon"));
        itemList.Add(new Bug_Common("C017", "Donut"));
        itemList.Add(new Bug_Common("C018", "Dontnut"));
        itemList.Add(new Bug_Common("C019", "Didnut"));
        itemList.Add(new Bug_Common("C020", "Doesnut"));
        itemList.Add(new Bug_Common("C021", "Clubs"));
        itemList.Add(new Bug_Common("C022", "Diamonds"));
        itemList.Add(new Bug_Common("C023", "Hearts"));
        itemList.Add(new Bug_Common("C024", "Spades"));
        itemList.Add(new Bug_Common("C025", "Blueish Purple"));
        itemList.Add(new Bug_Common("C026", "Orangish Purple"));
        itemList.Add(new Bug_Common("C027", "Reddish White"));
        itemList.Add(new Bug_Common("C028", "Yellowish Orange"));
        itemList.Add(new Bug_Common("C029", "Bubble Gum"));
        itemList.Add(new Bug_Common("C030", "Tropical"));
        itemList.Add(new Bug_Common("C031", "Very Berry"));
        itemList.Add(new Bug_Common("C032", "Citrus"));
        itemList.Add(new Bug_Common("C033", "Octo Blue"));
        itemList.Add(new Bug_Common("C034", "Octo Pink"));
        // Names are stored exactly as written, so a case-sensitive comparison against "Octo Red"
        // does not match this row.
        itemList.Add(new Bug_Common("C035", "octo Red"));
        itemList.Add(new Bug_Common("C036", "Octo Yellow"));
        itemList.Add(new Bug_Common("C037", "Hi No Kame"));
        itemList.Add(new Bug_Common("C038", "Ha No Kame"));
        // This name contains a non-ASCII letter, so the source must stay saved in an encoding such
        // as UTF-8 for the name to survive.
        itemList.Add(new Bug_Common("C039", "Chikyū Kame"));
        itemList.Add(new Bug_Common("C040", "Ai Kame"));
        itemList.Add(new Bug_Common("C041", "Apple Slice"));
        itemList.Add(new Bug_Common("C042", "Watermelon Slice"));
        itemList.Add(new Bug_Common("C043", "Orange Slice"));
        itemList.Add(new Bug_Common("C044", "Kiwi Slice"));
        itemList.Add(new Bug_Common("C045", "Cold Squares"));
        itemList.Add(new Bug_Common("C046", "Golden Stars"));
        itemList.Add(new Bug_Common("C047", "Mystic Triangles"));
        itemList.Add(new Bug_Common("C048", "Autumn"));
        itemList.Add(new Bug_Common("C049", "Calathea"));
        itemList.Add(new Bug_Common("C050", "Leaf"));
        itemList.Add(new Bug_Common("C051", "Lucky"));
        itemList.Add(new Bug_Common("C052", "Stop Sign"));
        itemList.Add(new Bug_Common("C053", "Dawn"));
        itemList.Add(new Bug_Common("C054", "Day"));
        itemList.Add(new Bug_Common("C055", "Night"));
        itemList.Add(new Bug_Common("C056", "Dusk"));
        itemList.Add(new Bug_Common("C057", "Simplistic Water"));
        itemList.Add(new Bug_Common("C058", "Primal Fire"));
        itemList.Add(new Bug_Common("C059", "Mystical Leaves"));
        itemList.Add(new Bug_Common("C060", "Old Artifact"));

    }
}
