using UnityEngine;

/// <summary>
/// A spike on the map. Its id is its index in BoomManager._listBoom, read before it is added. A bug
/// on the ground touching it pops; a bug landing on it pushes it away.
/// </summary>
public class BoomModel : BrineZoObject
{
	public int boomID;
	public GameObject boomObj;

	public void Init(GameObject boomObj)
	{
		this.boomObj = boomObj;
		boomID = BoomManager.Instance.getBoomId();
	}

	public float GetR()
	{
		return boomObj.transform.localScale.x;
	}
}
