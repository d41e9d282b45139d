using UnityEngine;

/// <summary>
/// A bug's shadow; ShadowManager keeps one per entry of PlayerController.listPosition, same index.
/// </summary>
public class ShadowModel : BrineZoObject
{
	public int shadowID;
	public GameObject shadowObject;

	public void Init(int shadowID, GameObject shadowObject)
	{
		this.shadowID = shadowID;
		this.shadowObject = shadowObject;
	}
}
