using System;

/// <summary>
/// One owned (or not yet owned) skin in the save: skin id within its rarity list, the rarity
/// (0 common to 4 legendary) and how many of it the player holds.
/// </summary>
[Serializable]
public class BugSkinModel
{
	public int skinId;
	public int bugRare;
	public int number;

	public BugSkinModel(int skinId, int bugRare, int number)
	{
		this.skinId = skinId;
		this.bugRare = bugRare;
		this.number = number;
	}
}
