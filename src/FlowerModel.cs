using System;

/// <summary>
/// One flower slot of the tree in the save. FRare -1 is an empty slot, otherwise the rarity of the
/// bug it hatches. FTime is the time the flower opens (moved back by the time spent away) and
/// FTimeCount the seconds still to wait; 0 or less means it can open.
/// </summary>
[Serializable]
public class FlowerModel
{
	public int FId;
	public int FRare;
	public int FSkinId;
	public float FTimeCount;
	public DateTime FTime;

	public FlowerModel(int FId, int FRare, int FSkinId, float FTimeCount)
	{
		this.FId = FId;
		this.FRare = FRare;
		this.FSkinId = FSkinId;
		this.FTimeCount = FTimeCount;
		FTime = DateTime.Now.AddSeconds(FTimeCount);
	}
}
