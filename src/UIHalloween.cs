/*
 * Shows a timed event offer with scrolling item lanes and a countdown. Init reads the event end
 * time from the save data, converts it to remaining seconds and collects the first four children
 * of each of three lane panels. While IsActive is true, Update passes every collected item to
 * UIEvent.RollLineActive and subtracts frame time from the countdown, printing it into two labels.
 * ButtonBuy either opens the no-coins popup or grants a skin bundle, charges coinValue and closes
 * the event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
public class UIHalloween : BrineZoObject
{
	public static UIHalloween Instance;
	public bool IsActive;
	public GameObject PanelLane, PanelLane1, PanelLane2;

	public Button btnBuy;


	public Text txtTimeEventButton;
	public Text txtTimeEvent;

	List<GameObject> listLane;
	List<Transform> listLaneItem;

	float speed = 5;
	float bottom = 600.0f;
	Vector3 tagetPosition = new Vector3(0, -600, 0);

	float stopPosition = -590;

	private bool _isBtnUpDone = true;
	private bool _isBtnDownDone = true;
	float timetool = 0.2f;

	int coinValue = 100;

	#region Unity
	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}
	#endregion

	public void Init()
	{
		TimeEndEventHalloween = StartGameManager.Instance._saveGame.TimeEndEventHalloween;
		// Remaining seconds are taken from DateTime.Now only here. Update then subtracts
		// Time.deltaTime, so the clock is not read again until Init runs.
		toalTime = (TimeEndEventHalloween - DateTime.Now).TotalSeconds;

		Debug.Log("toalTime : " + toalTime);

		AddListLane();

		_isBtnUpDone = true;
		_isBtnDownDone = true;
		IsActive = true;
	}


	double toalTime;

	System.DateTime TimeEndEventHalloween;



	void Update()
	{
		if (IsActive)
		{

			RollLineActive();



			toalTime = toalTime - Time.deltaTime;
			TimeCountEvent(toalTime);
		}
	}

	public void Reset()
	{
	}


	public void ActiveUI()
	{
		this.gameObject.SetActive(true);
		Init();
	}

	public void DisActiveUI()
	{

		Reset();
		this.gameObject.SetActive(false);
	}

	void RollLineActive()
	{
		foreach (Transform tf in listLaneItem)
		{
			UIEvent.Instance.RollLineActive(tf, speed, bottom, tagetPosition, stopPosition);
		}
	}

	void AddListLane()
	{
		listLane = new List<GameObject>();
		listLaneItem = new List<Transform>();
		listLane.Add(PanelLane);
		listLane.Add(PanelLane1);
		listLane.Add(PanelLane2);
		// Three lanes of four give twelve items. Each lane panel needs at least four children, or
		// GetChild throws.
		int itemCount = 4;

		for (int i = 0; i < listLane.Count; i++)
		{
			for (int j = 0; j < itemCount; j++)
			{
				listLaneItem.Add(listLane[i].transform.GetChild(j).gameObject.transform);
			}
		}
	}

	public void ButtonBuy()
	{
		// The comparison is strict, so holding exactly 100 coins is enough to buy.
		if (PanelButton.Instance.GetCurrentC() < coinValue)
		{
			UINoCoins.Instance.MoveInUI(coinValue, false);
		}
		else
		{

			PanelButton.Instance.AddSkin(21, 2, 1);
			PanelButton.Instance.AddSkin(22, 2, 1);

			PanelButton.Instance.AddSkin(11, 3, 1);
			PanelButton.Instance.AddSkin(12, 3, 1);

			PanelButton.Instance.AddSkin(6, 4, 1);

			PanelButton.Instance.AddcurrentC(-coinValue);

			StartGameManager.Instance._saveGame.IsEventActive = false;
			PanelButton.Instance.btnEvent.gameObject.SetActive(false);
			// Clearing IsActive stops Update's scrolling and countdown.
			IsActive = false;
			UIEvent.Instance.EventMoveOut();
		}
	}




	/// <summary>
	/// TotalHours is truncated rather than wrapped: 90061 s gives "25h: 1m: 1s". After expiry, -5.4
	/// s gives 0 hours, 0 minutes and -5 seconds, and the clamps show 0s.
	/// </summary>
	public void TimeCountEvent(double toalTimeCount)
	{
		TimeSpan t = TimeSpan.FromSeconds(toalTimeCount);

		int hours = (int)t.TotalHours;
		int minutes = t.Minutes;
		int second = t.Seconds;

		if (second < 0)
		{
			second = 0;
		}

		if (minutes < 0)
		{
			minutes = 0;
		}

		if (hours < 0)
		{
			hours = 0;
		}



		txtTimeEvent.text = string.Format("{0}h: {1}m: {2}s", hours, minutes, second);
		txtTimeEventButton.text = string.Format("{0}h: {1}m: {2}s", hours, minutes, second);
	}

	public void AniButtonDown(int btnNumber)
	{
		if (!_isBtnDownDone)
		{
			return;
		}

		_isBtnDownDone = false;

		MusicGameController.Instance.PlaySoundOneShort("sfx_button_tap");

		if (btnNumber == 0)
			LeanTween.scale(btnBuy.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnDownDone = true;
			});
	}

	public void AniButtonUp(int btnNumber)
	{
		if (!_isBtnUpDone)
		{
			return;
		}

		_isBtnUpDone = false;

		if (btnNumber == 0)
			LeanTween.scale(btnBuy.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() =>
			{
				_isBtnUpDone = true;
			});
	}
}
