using System;
using System.Collections.Generic;
using Instant;
using UnityEngine;
using UnityEngine.UI;
using MEC;

/// <summary>
/// The home screen tree: each slot of SaveGameData.ListFlower grows a bud of some rarity that opens
/// after its wait and hatches a bug skin onto the discovered screen. Waits count down with frame
/// time, shown or not, and take off the clock time the app was closed; PanelSpeedUp's suns skip
/// the rest. An opened or empty slot gets a new bud at once.
/// </summary>
public class PanelTree : BrineZoObject
{
	public static PanelTree Instance;
	public bool _isActive;

	/// <summary>
	/// Slot whose speed-up PanelSpeedUp is showing.
	/// </summary>
	public int flowerIndex;

	/// <summary>
	/// Remote config's effect switch, 0 keeps the main screen effect on.
	/// </summary>
	public int is_Optimate_Effect;

	public GameObject TreeZoom;
	public Image SunCoinIcon;
	public Text txtCountTime, txtCountTime1, txtCountTime2, txtCountTime3;

	public bool IsZoomInActive { get; private set; }

	/// <summary>
	/// Seconds a bud of each rarity (0 common to 4 legendary) waits, and its chance in 100. Only one
	/// good bud (rare or better) is planted a day; a later roll of one gives uncommon.
	/// </summary>
	private readonly float[] timeOpen = { 30f, 300f, 1800f, 7200f, 28800f };
	private readonly int[] rareChance = { 60, 25, 10, 4, 1 };
	private readonly float zoomScale = 1.3f;
	private readonly string TEXT_OPEN = "Open!";

	private List<Text> _listText;

	/// <summary>
	/// When the waits were last counted. Waits are read back from FTime against it, so a resume that
	/// moved FTime back by the time away shortens them by exactly that.
	/// </summary>
	private DateTime _timeCounted;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// Runs every frame while the tree is hidden too (a match, another tab): the tab's new icon and
	/// the pause's reminder (StartGameManager.GetTimeEggMin) read the waits.
	/// </summary>
	IEnumerator<float> CountDown()
	{
		while (true)
		{
			yield return 0f;
			List<FlowerModel> list = StartGameManager.Instance._saveGame.ListFlower;
			for (int i = 0; i < list.Count; i++)
			{
				FlowerModel flower = list[i];
				if (flower.FTimeCount <= 0)
					continue;
				flower.FTimeCount -= Time.deltaTime;
				if (flower.FTimeCount <= 0)
				{
					flower.FTimeCount = 0;
					if (PanelButton.Instance.currentBtn != 2)
					{
						PanelButton.Instance.ActiveNewIcon();
					}
				}
				flower.FTime = DateTime.Now.AddSeconds(flower.FTimeCount);
				ShowTime(i);
			}
			_timeCounted = DateTime.Now;
		}
	}

	/// <summary>
	/// Runs before PanelShopBee.Init; the waits saved as opening times include the time the app was
	/// closed.
	/// </summary>
	public void Init()
	{
		_listText = new List<Text> { txtCountTime, txtCountTime1, txtCountTime2, txtCountTime3 };
		is_Optimate_Effect = FirebaseRemoteController.Instance.Get_Optimate_Effect();
		PanelSpeedUp.Instance.Init();
		UIDiscovered.Instance.Init();
		IsZoomInActive = false;
		_timeCounted = DateTime.Now;
		RefreshFlower();
		Timing.RunCoroutine(CountDown());
	}

	public void ResetFlower()
	{
		_isActive = true;
		RefreshFlower();
	}

	void RefreshFlower()
	{
		List<FlowerModel> list = StartGameManager.Instance._saveGame.ListFlower;
		for (int i = 0; i < list.Count; i++)
		{
			FlowerModel flower = list[i];
			if (flower.FRare < 0)
			{
				PlantFlower(flower);
			}
			else
			{
				flower.FTimeCount = Mathf.Max(0f, (float)(flower.FTime - _timeCounted).TotalSeconds);
			}
			flower.FTime = DateTime.Now.AddSeconds(flower.FTimeCount);
			ShowTime(i);
		}
		_timeCounted = DateTime.Now;
		PanelButton.Instance.UpdateListFlower(list);
	}

	void PlantFlower(FlowerModel flower)
	{
		SaveGameData save = StartGameManager.Instance._saveGame;
		if (!save._IsCanAddGoodBud && (DateTime.Now - save.DateAddBud).TotalHours >= 24)
		{
			save._IsCanAddGoodBud = true;
		}
		int rare = 0;
		int roll = UnityEngine.Random.Range(0, 100);
		while (roll >= rareChance[rare])
		{
			roll -= rareChance[rare];
			rare++;
		}
		if (rare >= (int)SKINSTYLE.RARE)
		{
			if (save._IsCanAddGoodBud)
			{
				save._IsCanAddGoodBud = false;
				save.DateAddBud = DateTime.Now;
			}
			else
			{
				rare = (int)SKINSTYLE.UNCOMMON;
			}
		}
		// A skin not owned yet when the tier has one left, otherwise a second of any skin of the tier.
		List<BugSkinModel> notHave = save.ListBugNotHave.FindAll(skin => skin.bugRare == rare && save.FindSkin(skin.skinId, skin.bugRare) == null);
		flower.FRare = rare;
		flower.FSkinId = notHave.Count > 0 ? notHave[UnityEngine.Random.Range(0, notHave.Count)].skinId : UnityEngine.Random.Range(1, PanelShopBee.Instance.GetTierCount(rare) + 1);
		flower.FTimeCount = timeOpen[rare];
		flower.FTime = DateTime.Now.AddSeconds(flower.FTimeCount);
	}

	void ShowTime(int index)
	{
		float timeCount = StartGameManager.Instance._saveGame.ListFlower[index].FTimeCount;
		if (timeCount <= 0)
		{
			_listText[index].text = TEXT_OPEN;
			return;
		}
		TimeSpan t = TimeSpan.FromSeconds(Mathf.Ceil(timeCount));
		_listText[index].text = string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
	}

	/// <summary>
	/// A tapped flower zooms the tree in; a ready one opens, a growing one offers the speed-up.
	/// </summary>
	public void ButtonFlower(int index)
	{
		FlowerModel flower = StartGameManager.Instance._saveGame.ListFlower[index];
		if (!IsZoomInActive)
		{
			IsZoomInActive = true;
			LeanTween.scale(TreeZoom, Vector3.one * zoomScale, 0.3f).setEaseOutQuad();
		}
		if (flower.FTimeCount <= 0)
		{
			OpenFlower(index);
		}
		else
		{
			flowerIndex = index;
			PanelSpeedUp.Instance.MoveIn(flower.FRare, flower.FTimeCount);
		}
	}

	void OpenFlower(int index)
	{
		SaveGameData save = StartGameManager.Instance._saveGame;
		FlowerModel flower = save.ListFlower[index];
		PanelButton.Instance.AddSkin(flower.FSkinId, flower.FRare, 1);
		PanelButton.Instance.newSkinId = flower.FSkinId;
		PanelButton.Instance.newSkinType = flower.FRare;
		UIDiscovered.Instance.AddNewSkin(flower.FSkinId, flower.FRare);
		UIDiscovered.Instance.MoveIn();
		save.CountOpenedBud++;
		PlantFlower(flower);
		ShowTime(index);
		PanelShopBee.Instance.UpdateShopSave();
		PanelButton.Instance.UpdateListFlower(save.ListFlower);
	}

	/// <summary>
	/// PanelSpeedUp's purchase: the slot it shows can open now.
	/// </summary>
	public void ChageFlowerToCanOpen()
	{
		FlowerModel flower = StartGameManager.Instance._saveGame.ListFlower[flowerIndex];
		flower.FTimeCount = 0;
		flower.FTime = DateTime.Now;
		ShowTime(flowerIndex);
		PanelButton.Instance.UpdateListFlower(StartGameManager.Instance._saveGame.ListFlower);
	}

	public void TreeZoomOut()
	{
		IsZoomInActive = false;
		LeanTween.scale(TreeZoom, Vector3.one, 0.3f).setEaseOutQuad();
	}

	public void PanelTreeMoveToTarget(float posY)
	{
		if (IsZoomInActive)
		{
			TreeZoomOut();
		}
		LeanTween.moveLocalY(gameObject, posY, PanelButton.Instance.timeHome).setEaseOutExpo();
	}
}
