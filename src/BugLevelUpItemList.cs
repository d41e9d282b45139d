/*
 * Provides the per-level growth table as text, plus a small id-and-name holder. BugLevelUp copies
 * its seven arguments into fields by position. BugLevelUpItemList fills its list in its
 * constructor with levels 0 through 50 in order, so a level's row sits at the index equal to that
 * level. Most columns change by a fixed step per level, so any row can be checked against its
 * neighbours.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class BugLevelUp
{
    public string Level;
    public string Exp;
    public string Scale;
    public string DieFood;
    public string DieFoodSize;
    public string RunSpeed;
    public string Camera;		

    public BugLevelUp()
	{

	}

    /// <summary>
    /// Arguments are assigned by position, and every one is a string, so a swapped pair compiles
    /// without error.
    /// </summary>
    public BugLevelUp(string Level,string Exp,string Scale,string DieFood,string DieFoodSize,string RunSpeed,string Camera)	{

        this.Level = Level; 
        this.Exp = Exp; 
        this.Scale = Scale; 
        this.DieFood = DieFood; 
        this.DieFoodSize = DieFoodSize; 
        this.RunSpeed = RunSpeed; 
        this.Camera = Camera; 
	}
	
}

public class BugLevelUpItemList : ScriptableObject 
{
    public List<BugLevelUp> itemList;

    public BugLevelUpItemList()
	{
		// When a saved asset loads, Unity's deserialization replaces this list, so these rows are
		// what a freshly created instance holds.
		itemList = new List<BugLevelUp>();

        // Level 0 needs 0 Exp and sets the base values: Scale 1, DieFood 0, DieFoodSize 1,
        // RunSpeed 0.2 and Camera 10.
        itemList.Add(new BugLevelUp("0", "0", "1", "0", "1", "0.2", "10"));
        // From here each level adds 0.2 to Scale, 0.05 to DieFoodSize, 0.005 to RunSpeed and 1 to
        // Camera, so level 10 gives 3, 1.5, 0.25 and 20. Trailing digits such as those in
        // "0.20500000000000002" parse to about 0.205.
        itemList.Add(new BugLevelUp("1", "3", "1.2", "3", "1.05", "0.20500000000000002", "11"));
        // Exp is cumulative, and its step grows about 1.5 times per level: 3 to 8 adds 5, 8 to 16
        // adds 8, 16 to 28 adds 12, and 28 to 46 adds 18.
        itemList.Add(new BugLevelUp("2", "8", "1.4", "4", "1.1000000000000001", "0.21000000000000002", "12"));
        itemList.Add(new BugLevelUp("3", "16", "1.6", "5", "1.1499999999999999", "0.21500000000000002", "13"));
        itemList.Add(new BugLevelUp("4", "28", "1.8", "6", "1.2", "0.22000000000000003", "14"));
        itemList.Add(new BugLevelUp("5", "46", "2", "7", "1.25", "0.22500000000000003", "15"));
        itemList.Add(new BugLevelUp("6", "73", "2.2000000000000002", "8", "1.3", "0.23000000000000004", "16"));
        itemList.Add(new BugLevelUp("7", "114", "2.4", "9", "1.35", "0.23500000000000004", "17"));
        // DieFood rises by 1 per level, from 3 at level 1 up to 10 here at level 8, and stays at
        // 10 for every later level.
        itemList.Add(new BugLevelUp("8", "176", "2.6", "10", "1.4", "0.24000000000000005", "18"));
        itemList.Add(new BugLevelUp("9", "269", "2.8", "10", "1.45", "0.24500000000000005", "19"));
        itemList.Add(new BugLevelUp("10", "409", "3", "10", "1.5", "0.25000000000000006", "20"));
        itemList.Add(new BugLevelUp("11", "619", "3.2", "10", "1.55", "0.25500000000000006", "21"));
        itemList.Add(new BugLevelUp("12", "934", "3.4", "10", "1.6", "0.26000000000000006", "22"));
        itemList.Add(new BugLevelUp("13", "1407", "3.6", "10", "1.65", "0.26500000000000007", "23"));
        itemList.Add(new BugLevelUp("14", "2117", "3.8", "10", "1.7", "0.27000000000000007", "24"));
        itemList.Add(new BugLevelUp("15", "3182", "4", "10", "1.75", "0.27500000000000008", "25"));
        itemList.Add(new BugLevelUp("16", "4780", "4.2", "10", "1.8", "0.28000000000000008", "26"));
        itemList.Add(new BugLevelUp("17", "7177", "4.4000000000000004", "10", "1.85", "0.28500000000000009", "27"));
        itemList.Add(new BugLevelUp("18", "10773", "4.5999999999999996", "10", "1.9", "0.29000000000000009", "28"));
        itemList.Add(new BugLevelUp("19", "16167", "4.8", "10", "1.95", "0.2950000000000001", "29"));
        itemList.Add(new BugLevelUp("20", "24258", "5", "10", "2", "0.3000000000000001", "30"));
        itemList.Add(new BugLevelUp("21", "36395", "5.2", "10", "2.0499999999999998", "0.3050000000000001", "31"));
        itemList.Add(new BugLevelUp("22", "54601", "5.4", "10", "2.1", "0.31000000000000011", "32"));
        itemList.Add(new BugLevelUp("23", "81910", "5.6", "10", "2.15", "0.31500000000000011", "33"));
        itemList.Add(new BugLevelUp("24", "122874", "5.8", "10", "2.2000000000000002", "0.32000000000000012", "34"));
        itemList.Add(new BugLevelUp("25", "184320", "6", "10", "2.25", "0.32500000000000012", "35"));
        itemList.Add(new BugLevelUp("26", "276489", "6.2", "10", "2.2999999999999998", "0.33000000000000013", "36"));
        itemList.Add(new BugLevelUp("27", "414743", "6.4", "10", "2.35", "0.33500000000000013", "37"));
        itemList.Add(new BugLevelUp("28", "622124", "6.6", "10", "2.4", "0.34000000000000014", "38"));
        itemList.Add(new BugLevelUp("29", "933196", "6.8", "10", "2.4500000000000002", "0.34500000000000014", "39"));
        itemList.Add(new BugLevelUp("30", "1399804", "7", "10", "2.5", "0.35000000000000014", "40"));
        itemList.Add(new BugLevelUp("31", "2099716", "7.2", "10", "2.5499999999999998", "0.35500000000000015", "41"));
        itemList.Add(new BugLevelUp("32", "3149584", "7.4", "10", "2.6", "0.36000000000000015", "42"));
        itemList.Add(new BugLevelUp("33", "4724386", "7.6", "10", "2.65", "0.36500000000000016", "43"));
        itemList.Add(new BugLevelUp("34", "7086589", "7.8", "10", "2.7", "0.37000000000000016", "44"));
        itemList.Add(new BugLevelUp("35", "10629894", "8", "10", "2.75", "0.37500000000000017", "45"));
        itemList.Add(new BugLevelUp("36", "15944852", "8.1999999999999993", "10", "2.8", "0.38000000000000017", "46"));
        itemList.Add(new BugLevelUp("37", "23917289", "8.4", "10", "2.85", "0.38500000000000018", "47"));
        itemList.Add(new BugLevelUp("38", "35875945", "8.6000000000000103", "10", "2.9", "0.39000000000000018", "48"));
        itemList.Add(new BugLevelUp("39", "53813929", "8.8000000000000096", "10", "2.95", "0.39500000000000018", "49"));
        itemList.Add(new BugLevelUp("40", "80720905", "9.0000000000000107", "10", "3", "0.40000000000000019", "50"));
        itemList.Add(new BugLevelUp("41", "121081369", "9.2000000000000099", "10", "3.05", "0.40500000000000019", "51"));
        itemList.Add(new BugLevelUp("42", "181622065", "9.4000000000000092", "10", "3.1", "0.4100000000000002", "52"));
        itemList.Add(new BugLevelUp("43", "272433109", "9.6000000000000103", "10", "3.15", "0.4150000000000002", "53"));
        itemList.Add(new BugLevelUp("44", "408649675", "9.8000000000000096", "10", "3.2", "0.42000000000000021", "54"));
        itemList.Add(new BugLevelUp("45", "612974524", "10", "10", "3.25", "0.42500000000000021", "55"));
        itemList.Add(new BugLevelUp("46", "919461798", "10.199999999999999", "10", "3.3", "0.43000000000000022", "56"));
        itemList.Add(new BugLevelUp("47", "1379192709", "10.4", "10", "3.35", "0.43500000000000022", "57"));
        // Level 48 holds the largest Exp that still fits in a 32-bit int (maximum 2147483647). The
        // next row's 3103183627 does not fit, so Exp from level 49 on needs a 64-bit type once
        // parsed.
        itemList.Add(new BugLevelUp("48", "2068789076", "10.6", "10", "3.4", "0.44000000000000022", "58"));
        itemList.Add(new BugLevelUp("49", "3103183627", "10.8", "10", "3.45", "0.44500000000000023", "59"));
        // Level 50 is the last row, so a lookup for any higher level falls outside the list. Its
        // values are Scale 11, DieFoodSize 3.5, RunSpeed about 0.45 and Camera 60.
        itemList.Add(new BugLevelUp("50", "4654775454", "11", "10", "3.5", "0.45000000000000023", "60"));

    }
}

/// <summary>
/// A plain id-and-name pair with a parameterless constructor and one that copies both strings; it
/// is separate from the level table above.
/// </summary>
[System.Serializable()]
public class BugName{
	public string id;
	public string name;

	public BugName(){}
	public BugName(string id, string name){
		this.id = id;
		this.name = name;
	}
}
