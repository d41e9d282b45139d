/*
 * Holds one shared row of default movement and growth settings as strings in a ScriptableObject
 * list. BugDefault copies its twelve constructor arguments into fields by position, and
 * BugDefaultItemList adds the single row when it is constructed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Item data container.
/// </summary>
[System.Serializable()]
public class BugDefault
{
    public string Scale;
    public string Speed;
    public string Camera;
    public string JumpSpeedMultiply;
    public string JumpSpeed;
    public string BuffSpeed;
    public string TimeStartBuff;
    public string TimeEndBuff;
    public string DieFood;
    public string TimeJumpUp;
    public string TimeJumpDown;
    public string JumpHight;		

    public BugDefault()
	{

	}

    /// <summary>
    /// Argument order matches field order, and all twelve are strings, so a misordered call still
    /// compiles.
    /// </summary>
    public BugDefault(string Scale,string Speed,string Camera,string JumpSpeedMultiply,string JumpSpeed,string BuffSpeed,string TimeStartBuff,string TimeEndBuff,string DieFood,string TimeJumpUp,string TimeJumpDown,string JumpHight)	{

        this.Scale = Scale; 
        this.Speed = Speed; 
        this.Camera = Camera; 
        this.JumpSpeedMultiply = JumpSpeedMultiply; 
        this.JumpSpeed = JumpSpeed; 
        this.BuffSpeed = BuffSpeed; 
        this.TimeStartBuff = TimeStartBuff; 
        this.TimeEndBuff = TimeEndBuff; 
        this.DieFood = DieFood; 
        this.TimeJumpUp = TimeJumpUp; 
        this.TimeJumpDown = TimeJumpDown; 
        this.JumpHight = JumpHight; 
	}
	
}

public class BugDefaultItemList : ScriptableObject 
{
    public List<BugDefault> itemList;

    public BugDefaultItemList()
	{
		itemList = new List<BugDefault>();

        // The list has exactly one row, so readers take index 0, and values such as "0.02" stay
        // text until they are parsed.
        itemList.Add(new BugDefault("1.0", "9", "25.0", "1.5", "12", "0.02", "3", "6", "10.0", "0.4", "0.2", "7.0"));

    }
}
