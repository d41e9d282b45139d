using UnityEngine;

/// <summary>
/// A spike on the map. Its id is its index in BoomManager._listBoom, read before it is added. A bug
/// on the ground touching it pops; a bug landing on it pushes it away.
/// </summary>
public class BoomModel : BrineZoObject
{
	public int boomID;
	public GameObject boomObj;
	// Radius at local scale 1.
	public float boomRadius = 1f;

	public void Init(GameObject boomObj)
	{
		this.boomObj = boomObj;
		boomID = BoomManager.Instance.getBoomId();
	}

	public float GetR()
	{
		return boomRadius * boomObj.transform.localScale.x;
	}
}
