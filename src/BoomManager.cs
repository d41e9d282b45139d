/*
 * Spawns copies of the tempBoom prefab as children of this manager and keeps their BoomModel
 * components in _listBoom, where a model's index is the BoomID the two push coroutines take.
 * Objects are placed either at random points inside a square range (AddBoomOffLine) or at points
 * decoded from a semicolon-separated string (AddBoomOnLine via splitInfoBoom). Init must run
 * before either Add method, because only Init and RemoveAllBoom create the list.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoomManager : BrineZoObject
{
	public static BoomManager Instance;

	public GameObject tempBoom;

	public List<BoomModel> _listBoom;

	/// <summary>
	/// Number of objects each Add call creates. Every call appends this many more, so indices keep
	/// growing until RemoveAllBoom.
	/// </summary>
	public int _totalBoom;

	/// <summary>
	/// MinRandomPlace and MaxRandomPlace bound both x and y, so random spawns land inside a square.
	/// </summary>
	public float MaxRandomPlace;

	public float MinRandomPlace;

	protected override void Awake()
	{
		base.Awake();
		base.CreateSingleton<BoomManager>(ref BoomManager.Instance, false, false);
	}

	public void Init()
	{
		_listBoom = new List<BoomModel>();
	}

	public void RemoveAllBoom()
	{
		foreach (BoomModel boomModel in _listBoom)
		{
			UnityEngine.Object.Destroy(boomModel.gameObject);
		}
		// A fresh list restarts indices at zero, so BoomIDs taken before this call no longer point
		// at the same objects.
		_listBoom = new List<BoomModel>();
	}

	public void AddBoomOffLine()
	{
		for (int index = 0; index < this._totalBoom; index++)
		{
			float randomX = UnityEngine.Random.Range(this.MinRandomPlace, this.MaxRandomPlace);
			float randomY = UnityEngine.Random.Range(this.MinRandomPlace, this.MaxRandomPlace);
			Vector2 boomVector = new Vector2(randomX, randomY);
			// The object is created at a world position. SetParent keeps that world position, and
			// then only the local z is forced to 0.
			GameObject boomGameObject = UnityEngine.Object.Instantiate<GameObject>(this.tempBoom, boomVector, base.transform.rotation);
			boomGameObject.transform.SetParent(base.transform);
			boomGameObject.transform.SetLocalPositionZ(0f);
			BoomModel boomModel = boomGameObject.transform.GetComponent<BoomModel>();
			boomModel.Init(boomGameObject);
			this._listBoom.Add(boomModel);
		}
	}

	public void AddBoomOnLine(string InfoBoom)
	{
		// The loop reads boomList[0] to boomList[_totalBoom - 1], so the string must decode to at
		// least _totalBoom points.
		List<Vector2> boomList = this.splitInfoBoom(InfoBoom);
		for (int index = 0; index < this._totalBoom; index++)
		{
			GameObject boomGameObject = UnityEngine.Object.Instantiate<GameObject>(this.tempBoom, new Vector3(boomList[index].x, boomList[index].y, 0f), base.transform.rotation);
			boomGameObject.transform.SetParent(base.transform);
			boomGameObject.transform.SetLocalPositionZ(0f);
			BoomModel boomModel = boomGameObject.transform.GetComponent<BoomModel>();
			boomModel.Init(boomGameObject);
			this._listBoom.Add(boomModel);
		}
	}

	public List<Vector2> splitInfoBoom(string InfoBoom)
	{
		List<Vector2> listVectorPos = new List<Vector2>();
		if (InfoBoom == string.Empty)
		{
			return listVectorPos;
		}
		Vector2 point;
		point = new Vector2();
		char separator = ';';
		string[] itemInfo = InfoBoom.Split(new char[]
		{
			separator
		});
		// axis alternates between 0 and 1: 0 reads x, 1 reads y, and a point is stored after each
		// y.
		int axis = 0;
		// The last split piece is never parsed. For example, "1.5;2;3;4;" splits into five pieces,
		// the empty fifth one is skipped, and the result is (1.5,2) and (3,4). An x with no
		// following y is dropped.
		for (int u = 0; u < itemInfo.Length - 1; u++)
		{
			if (axis != 0)
			{
				if (axis == 1)
				{
					// Values are read with a dot as the decimal mark, as ListInfoBoom writes them,
					// whatever the device locale.
					point.y = float.Parse(itemInfo[u], CultureInfo.InvariantCulture);
				}
			}
			else
			{
				point.x = float.Parse(itemInfo[u], CultureInfo.InvariantCulture);
			}
			axis++;
			if (axis == 2)
			{
				axis = 0;
				listVectorPos.Add(new Vector2(point.x, point.y));
			}
		}
		return listVectorPos;
	}

	public int getBoomId()
	{
		// The count equals the index the next appended boom will get.
		return this._listBoom.Count;
	}

	public void PushOut(Vector2 vectorMove, int BoomID)
	{
		vectorMove = new Vector2(vectorMove.x, vectorMove.y * -1f);
	}

	public IEnumerator RotationPush2(Vector2 vectorMove, int BoomID)
	{
		GameObject boomObject = this._listBoom[BoomID].boomObj;
		float timeDone = 0f;
		Vector2 vectorPositon = new Vector2(boomObject.transform.localPosition.x, boomObject.transform.localPosition.y);
		// The target is fixed once, at six times vectorMove from the start position.
		Vector2 vectorMoveTaget = vectorPositon + vectorMove * 6f;
		for (;;)
		{
			// timeDone grows by 1.5 per second, so the loop ends after about two-thirds of a
			// second. Each frame lerps from the current position with a growing fraction, so the
			// motion eases out.
			timeDone += Time.deltaTime * 1.5f;
			if (timeDone > 1f)
			{
				break;
			}
			Vector2 smoothedPositon = Vector2.Lerp(boomObject.transform.localPosition, vectorMoveTaget, timeDone);
			boomObject.transform.SetLocalPositionX(smoothedPositon.x);
			boomObject.transform.SetLocalPositionY(smoothedPositon.y);
			yield return null;
		}
	}

	public IEnumerator RotationPush(Vector2 vectorMove, int BoomID)
	{
		float speedOut = 0.4f;
		int loopCount = 20;
		GameObject boomObject = this._listBoom[BoomID].boomObj;
		for (int i = 0; i < loopCount; i++)
		{
			yield return new WaitForSeconds(0.01f);
			// This scales speedOut by 0.9 each step, and each step moves the object by vectorMove
			// * speedOut. Over 20 steps it moves about 3.16 times vectorMove in world space: 0.36
			// + 0.324 + ...
			speedOut -= speedOut / (loopCount * 0.5f);
			Vector2 desiredPosition = new Vector2(boomObject.transform.position.x + vectorMove.x, boomObject.transform.position.y + vectorMove.y);
			Vector2 smoothedPositon = Vector2.Lerp(boomObject.transform.position, desiredPosition, speedOut);
			boomObject.transform.SetPositionX(smoothedPositon.x);
			boomObject.transform.SetPositionY(smoothedPositon.y);
		}
	}
}
