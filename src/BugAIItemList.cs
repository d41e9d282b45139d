/*
 * Stores AI settings per bug type as rows of text in a ScriptableObject list. BugAI only holds
 * fourteen strings, which its constructor copies from its arguments in order. BugAIItemList adds
 * six rows in its constructor, so numeric values such as "1.3" reach callers as text they must
 * parse.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class BugAI
{
    public string BugType;
    public string TypeName;
    public string SearchArea;
    public string NomalFoodArea;
    public string BugArea;
    public string numberFoodBug;
    public string Accuracy;
    public string DodgePersent;
    public string DodgeArea;
    public string AvoidArea;
    public string ExpDefault;
    public string FoodMultiply;
    public string SumBugON;
    public string SumBugOFF;		

    public BugAI()
	{

	}

    /// <summary>
    /// Fields are filled strictly by position, and every parameter is a string, so two swapped
    /// arguments still compile.
    /// </summary>
    public BugAI(string BugType,string TypeName,string SearchArea,string NomalFoodArea,string BugArea,string numberFoodBug,string Accuracy,string DodgePersent,string DodgeArea,string AvoidArea,string ExpDefault,string FoodMultiply,string SumBugON,string SumBugOFF)	{

        this.BugType = BugType; 
        this.TypeName = TypeName; 
        this.SearchArea = SearchArea; 
        this.NomalFoodArea = NomalFoodArea; 
        this.BugArea = BugArea; 
        this.numberFoodBug = numberFoodBug; 
        this.Accuracy = Accuracy; 
        this.DodgePersent = DodgePersent; 
        this.DodgeArea = DodgeArea; 
        this.AvoidArea = AvoidArea; 
        this.ExpDefault = ExpDefault; 
        this.FoodMultiply = FoodMultiply; 
        this.SumBugON = SumBugON; 
        this.SumBugOFF = SumBugOFF; 
	}
	
}

public class BugAIItemList : ScriptableObject 
{
    public List<BugAI> itemList;

    public BugAIItemList()
	{
		// When Unity loads a saved asset of this type, deserialization replaces this list, so
		// these rows fill only new instances.
		itemList = new List<BugAI>();

        // BugType runs "1" to "6" in order, so the row for type n is at index n - 1; for example,
        // "kill" is at index 2.
        itemList.Add(new BugAI("1", "chicken", "4", "8", "4", "20", "0", "0", "2", "6", "10", "1.3", "0", "20"));
        itemList.Add(new BugAI("2", "drain", "6", "8", "6", "10", "0.1", "95", "1", "0", "10", "1.3", "2", "0"));
        itemList.Add(new BugAI("3", "kill", "6", "8", "6", "1", "0.1", "50", "2", "6", "10", "1.3", "2", "0"));
        itemList.Add(new BugAI("4", "food", "6", "8", "0", "5", "0.2", "80", "2", "6", "10", "1.3", "2", "0"));
        itemList.Add(new BugAI("5", "blind", "1", "8", "6", "1", "0.2", "50", "1", "2", "10", "1.3", "2", "0"));
        itemList.Add(new BugAI("6", "random", "0", "0", "0", "0", "0", "0", "0", "0", "10", "1.3", "12", "0"));

    }
}
