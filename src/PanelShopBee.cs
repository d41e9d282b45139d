using System.Collections.Generic;
using Instant;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin shop: one item per skin of every tier, owned ones lit and the rest dark. ChooseSkin shows a
/// skin; btnSelect makes an owned one SkinSelected, the skin the bug wears in the next match.
/// btnSelect's child 0 reads "Select" and child 1 "Selected".
/// </summary>
public class PanelShopBee : BrineZoObject
{
	public static PanelShopBee Instance;
	public bool _isActive;

	public Transform content;
	public Image itemTemplate;
	public Image imgPreview;
	public Text txtName;
	public Text txtBugCount;
	public Button btnSelect;

	public int BugAllCount { get; private set; }

	private List<BugSkinModel> _listSkin;
	private List<Image> _listItem;
	private int currentIndex;
	private readonly Color colorNotHave = new Color(0f, 0f, 0f, 0.6f);

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// Lists every skin, tier by tier (0 common to 4 legendary), ids from 1 as in the tier lists.
	/// </summary>
	public void Init()
	{
		_isActive = false;
		_listSkin = new List<BugSkinModel>();
		for (int rare = 0; rare < 5; rare++)
		{
			for (int id = 1; id <= GetTierCount(rare); id++)
			{
				_listSkin.Add(new BugSkinModel(id, rare, 1));
			}
		}
		BugAllCount = _listSkin.Count;
	}

	public int GetTierCount(int bugRare)
	{
		switch (bugRare)
		{
			case (int)SKINSTYLE.COMMON:
				return SkinManager.Instance.GetBug_CommonItemList().itemList.Count;
			case (int)SKINSTYLE.UNCOMMON:
				return SkinManager.Instance.GetBug_UncommonItemList().itemList.Count;
			case (int)SKINSTYLE.RARE:
				return SkinManager.Instance.GetBug_RareItemList().itemList.Count;
			case (int)SKINSTYLE.EPIC:
				return SkinManager.Instance.GetBug_EpicItemList().itemList.Count;
			default:
				return SkinManager.Instance.GetBug_LegendaryItemList().itemList.Count;
		}
	}

	public void AddContent()
	{
		itemTemplate.gameObject.SetActive(false);
		_listItem = new List<Image>();
		for (int i = 0; i < _listSkin.Count; i++)
		{
			Image item = Instantiate(itemTemplate, content);
			item.gameObject.SetActive(true);
			item.sprite = SkinManager.Instance.getBugSprite(_listSkin[i].skinId, _listSkin[i].bugRare);
			_listItem.Add(item);
		}
		UpdateShopSave();
	}

	/// <summary>
	/// Relights owned skins and shows the worn one.
	/// </summary>
	public void UpdateShopSave()
	{
		SaveGameData save = StartGameManager.Instance._saveGame;
		for (int i = 0; i < _listSkin.Count; i++)
		{
			_listItem[i].color = save.FindSkin(_listSkin[i].skinId, _listSkin[i].bugRare) != null ? Color.white : colorNotHave;
			if (IsWorn(_listSkin[i]))
			{
				currentIndex = i;
			}
		}
		txtBugCount.text = save.ListBug.Count + "/" + BugAllCount;
		ChooseSkin(currentIndex);
	}

	public void ChooseSkin(int index)
	{
		currentIndex = index;
		BugSkinModel skin = _listSkin[index];
		bool isWorn = IsWorn(skin);
		imgPreview.sprite = _listItem[index].sprite;
		imgPreview.color = _listItem[index].color;
		txtName.text = SkinManager.Instance.getSkinName(skin.skinId, skin.bugRare);
		btnSelect.interactable = !isWorn && StartGameManager.Instance._saveGame.FindSkin(skin.skinId, skin.bugRare) != null;
		btnSelect.transform.GetChild(0).gameObject.SetActive(!isWorn);
		btnSelect.transform.GetChild(1).gameObject.SetActive(isWorn);
	}

	public void ButtonSelect()
	{
		BugSkinModel skin = _listSkin[currentIndex];
		if (StartGameManager.Instance._saveGame.FindSkin(skin.skinId, skin.bugRare) == null)
			return;
		StartGameManager.Instance._saveGame.SkinSelected = new BugSkinModel(skin.skinId, skin.bugRare, 1);
		StartGameManager.Instance._saveGame.SkinSelectedIndex = currentIndex;
		SaveGameManager.SaveGame();
		ChooseSkin(currentIndex);
	}

	bool IsWorn(BugSkinModel skin)
	{
		BugSkinModel selected = StartGameManager.Instance._saveGame.SkinSelected;
		return skin.skinId == selected.skinId && skin.bugRare == selected.bugRare;
	}
}
