/*
 * Holds a fixed table of four rows, each pairing a BudCount string with two strings named random_1
 * and random_2. AllDayItemList fills that table in its constructor, so every new instance starts
 * with the same four rows.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AllDay
{
    public string BudCount;
    public string random_1;
    public string random_2;
    public AllDay()
    {

    }
    public AllDay(string BudCount, string random_1, string random_2)
    {
        this.BudCount = BudCount;
        this.random_1 = random_1;
        this.random_2 = random_2;
    }
}
public class AllDayItemList : ScriptableObject
{
    public List<AllDay> itemList;
    public AllDayItemList()
    {
        itemList = new List<AllDay>();
        itemList.Add(new AllDay("1", "0", "0"));
        itemList.Add(new AllDay("2", "0", "1"));
        itemList.Add(new AllDay("3", "1", "2"));
        itemList.Add(new AllDay("4", "1", "4"));
    }
}
