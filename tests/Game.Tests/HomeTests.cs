/*
 * Plays the home screen through taps. Tab 2 opens the tree, whose flowers count down, can be sped
 * up with coins and hatch skins when opened. Tab 1 opens the skin shop, and the event banner opens
 * the Halloween pack. The expected numbers rest on a new save starting with 250 coins and 1 of 127
 * skins.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The tree, the skins and the Halloween event, with the tree's part of the app leaving.</summary>
public class HomeTests : GameTest
{
	/// <summary>
	/// Read through StartGameManager.Instance on each use rather than kept.
	/// </summary>
	static SaveGameData Save { get { return StartGameManager.Instance._saveGame; } }

	[Fact]
	public void SunsSpeedAFlowerUpAndOpeningItHatchesANewSkin()
	{
		StartGame();
		Do("tap PanelButton.onClickButton 2");
		Do("wait 1");
		// Opening flower 0 shows the speed-up panel; closing it and opening it again checks that
		// the panel comes back active.
		Do("tap PanelTree.ButtonFlower 0");
		Do("wait 1");
		Do("tap PanelSpeedUp.MoveOut");
		Assert.False((bool)Show("PanelSpeedUp.canvasGroup.blocksRaycasts")); // a closed panel lets taps through
		Do("tap PanelTree.ButtonFlower 0");
		Do("wait 1");
		Assert.True(PanelSpeedUp.Instance._isActive);
		// The cost is read from the panel, so the coin check below is 250 minus whatever it shows.
		int cost = int.Parse(PanelSpeedUp.Instance.txtSun.text);
		Do("tap PanelSpeedUp.ButtonBuy");
		Assert.False((bool)Show("PanelSpeedUp.canvasGroup.blocksRaycasts"));
		Assert.Equal(250 - cost, Save.BitCoin);
		Assert.Equal("Open!", Show("PanelTree.txtCountTime.text"));

		// The bud's skin and rarity are noted before opening, so the hatched skin can be looked up
		// in the save afterwards.
		FlowerModel bud = Save.ListFlower[0];
		int skin = bud.FSkinId, rare = bud.FRare;
		Do("tap PanelTree.ButtonFlower 0");
		// Opening hatches the skin, counts one opened bud, shows 125 still to discover and 2 of
		// 127 in the shop, and starts the flower's next countdown.
		Do("wait 3");
		Assert.NotNull(Save.FindSkin(skin, rare));
		Assert.Equal(1, Save.CountOpenedBud);
		Assert.True(UIDiscovered.Instance.PanelDiscovered.activeSelf);
		Assert.Equal("125", Show("UIDiscovered.txtBugNeed.text"));
		Assert.Equal("2/127", Show("PanelShopBee.txtBugCount.text"));
		Assert.True(Save.ListFlower[0].FTimeCount > 0);
		Do("tap UIDiscovered.MoveOut");
		Do("wait 1");
		Assert.False(UIDiscovered.Instance.PanelDiscovered.activeSelf);
	}

	[Fact]
	public void SpeedUpWithTooFewCoinsOffersASunPackAndLeavesTheFlower()
	{
		StartGame();
		// With no coins, Buy opens the no-sun panel instead and flower 1 keeps counting down;
		// Escape closes that panel.
		Save.BitCoin = 0;
		Do("tap PanelButton.onClickButton 2");
		Do("tap PanelTree.ButtonFlower 1");
		Do("wait 1");
		Do("tap PanelSpeedUp.ButtonBuy");
		Assert.True(UINoCoins.Instance._isActive);
		Assert.Equal("Not enough sun!", Show("UINoCoins.txtSunCoin.text"));
		Assert.True(Save.ListFlower[1].FTimeCount > 0);
		Do("key Escape");
		Do("wait 1");
		Assert.False(UINoCoins.Instance.PanelNotCoin.activeSelf);
	}

	[Fact]
	public void FlowersCountDownOffTheTreeAndLightTheTreeTabsNewIcon()
	{
		StartGame();
		// The new icon is cleared first, so its return can come only from flower 3 finishing while
		// the tree panel is closed.
		PanelButton.Instance.DisActiveNewIcon();
		Save.ListFlower[3].FTimeCount = 2f;
		Do("wait 3");
		Assert.False(PanelTree.Instance.gameObject.activeSelf);
		Assert.Equal("Open!", Show("PanelTree.txtCountTime3.text"));
		Assert.Equal(1f, PanelButton.Instance.imgNew.color.a);
		Do("tap PanelButton.onClickButton 2");
		Assert.Equal(0f, PanelButton.Instance.imgNew.color.a);
	}

	[Fact]
	public void TimeAwayFromTheAppIsTakenOffTheTreesWaitsOnce()
	{
		StartGame();
		Do("tap PanelButton.onClickButton 2");
		Do("wait 1");
		float before = Save.ListFlower[2].FTimeCount;
		Do("pause");
		// The pause is backdated 20 s; the one-second range around before minus 20 allows for
		// frame time while showing that the 20 s is taken off only once.
		Save.timeInteruptForFlower = DateTime.Now.AddSeconds(-20);
		Do("resume");
		Assert.InRange(Save.ListFlower[2].FTimeCount, before - 20.5f, before - 19.5f);
	}

	[Fact]
	public void OnlyAnOwnedSkinCanBeSelectedAndTheNextMatchWearsIt()
	{
		StartGame();
		Do("tap PanelButton.onClickButton 1");
		Do("wait 1");
		Assert.Equal("1/127", Show("PanelShopBee.txtBugCount.text"));
		// Shop entry 2 is named Green and not owned yet, so Select is disabled and the selection
		// stays at skin id 2.
		Do("tap PanelShopBee.ChooseSkin 2");
		Assert.Equal("Green", Show("PanelShopBee.txtName.text"));
		Assert.False(PanelShopBee.Instance.btnSelect.interactable);
		Do("tap PanelShopBee.ButtonSelect");
		Assert.Equal(2, Save.SkinSelected.skinId);

		// Once skin 3 is added and the shop reloaded, entry 2 becomes selectable, selecting it
		// sets skin id 3, and the next offline match's bug wears it.
		PanelButton.Instance.AddSkin(3, 0, 1);
		PanelShopBee.Instance.UpdateShopSave();
		Do("tap PanelShopBee.ChooseSkin 2");
		Assert.True(PanelShopBee.Instance.btnSelect.interactable);
		Do("tap PanelShopBee.ButtonSelect");
		Assert.Equal(3, Save.SkinSelected.skinId);
		Assert.False(PanelShopBee.Instance.btnSelect.interactable);
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 5");
		Assert.Equal(3, MainCharacterController.Instance.BugSkinId);
		Assert.Equal(0, MainCharacterController.Instance.BugSkinType);
	}

	[Fact]
	public void HalloweenPackIsSoldOnceForCoinsFromTheEventBanner()
	{
		StartGame();
		Do("tap UIEvent.EventMoveIn");
		// The event timer shows zero, yet buying still works: it takes 100 coins from 250 and adds
		// five skins to the one a new save owns, then hides the banner and its button.
		Do("wait 1");
		Assert.True(UIHalloween.Instance.IsActive);
		Assert.Equal("0h: 0m: 0s", Show("UIHalloween.txtTimeEvent.text"));
		Do("tap UIHalloween.ButtonBuy");
		Do("wait 1");
		Assert.Equal(150, Save.BitCoin);
		Assert.Equal(6, Save.ListBug.Count);
		Assert.False(UIEvent.Instance.gameObject.activeSelf);
		Assert.False(PanelButton.Instance.btnEvent.gameObject.activeSelf);

		// With 50 coins the same purchase opens the no-coin panel and leaves the coins untouched.
		Save.BitCoin = 50;
		Do("tap UIEvent.EventMoveIn");
		Do("tap UIHalloween.ButtonBuy");
		Assert.True(UINoCoins.Instance._isActive);
		Assert.Equal("Not enough coin!", Show("UINoCoins.txtSunCoin.text"));
		Assert.Equal(50, Save.BitCoin);
	}
}
