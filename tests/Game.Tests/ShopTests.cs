/*
 * Tests for the coin shop, purchases, settings, the free gift, pop-up ads and the rate and
 * notification pop-ups. A purchase pays only when StandardPurchasingModule.TestPaysNextPurchase is
 * set before the tap. RemoteConfig must run before StartGame, because the config is read during
 * start-up. Label and GiftShown read what the UI shows. Several tests use a pause and resume to
 * make the game check the gift again.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The coin shop and purchases, settings, the free gift, ads, and the rate and notification pop-ups.</summary>
public class ShopTests : GameTest
{
	static StartGameManager Game { get { return StartGameManager.Instance; } }

	static string Label(Component button)
	{
		// Reads the Text on the button's second child. This throws if the button has fewer than
		// two children.
		return button.transform.GetChild(1).GetComponent<Text>().text;
	}

	static bool GiftShown()
	{
		// The gift counts as shown when its ad button can be pressed.
		return Game.btnFreeGiftViewAds.GetComponent<Button>().interactable;
	}

	/// <summary>The console's values for remote config (read at the start's fetch).</summary>
	void RemoteConfig(string json)
	{
		Directory.CreateDirectory(DataPath);
		string file = Path.Combine(DataPath, "remote.json");
		File.WriteAllText(file, json);
		Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", file);
	}

	[Fact]
	public void ShopListsPacksAndOnlyAPaidPurchaseAddsCoins()
	{
		StartGame();
		// Tab 3 is the coin shop and tab 4 is settings.
		Do("tap PanelButton.onClickButton 3");
		Assert.Equal("0.99$", Label(UIShopCoin.Instance.btnBuyCoin));
		Assert.Equal("1,200", Label(UIShopCoin.Instance.ItemSingCoin1.transform));
		Assert.Equal("9.99$", Label(UIShopCoin.Instance.btnBuySun3));
		Assert.Equal("2.99$", Label(UIShopCoin.Instance.btnRemoveAds));
		int coins = Game._saveGame.BitCoin;

		// Without the test flag the purchase does not pay: the coins stay the same and the waiting
		// overlay closes again.
		Do("tap UIShopCoin.ButtonBuy 1");
		Do("wait 2");
		Assert.Equal(coins, Game._saveGame.BitCoin);
		Assert.False(LoadingWaiting.Instance._canvasWaiting.gameObject.activeSelf);

		// Pack 1 now pays 1,200 coins, the amount on its label.
		StandardPurchasingModule.TestPaysNextPurchase = true;
		Do("tap UIShopCoin.ButtonBuy 1");
		Do("wait 2");
		Assert.Equal(coins + 1200, Game._saveGame.BitCoin);
		Assert.Equal((coins + 1200).ToString(), Show("UIShopCoin.txtBitCoin.text"));
		Assert.False(LoadingWaiting.Instance._canvasWaiting.gameObject.activeSelf);
		// A restart shows the coins were saved, not just held in memory.
		StartGame();
		Assert.Equal(coins + 1200, Game._saveGame.BitCoin);
	}

	[Fact]
	public void PaidRemoveAdsHidesItsButtonsAndEndsPopUpAds()
	{
		StartGame();
		int shown = 0;
		// Both ad kinds add to one counter, so any pop-up ad shown would make it non-zero.
		AdsManager.instance.OnInterstitialShowFinished += (t, ok) => shown++;
		AdsManager.instance.OnVideoShowFinished += (t, ok) => shown++;
		Do("tap PanelButton.onClickButton 4");
		StandardPurchasingModule.TestPaysNextPurchase = true;
		Do("tap UISetting.ButtonNoAds");
		Do("wait 2");
		Assert.True(Game._saveGame._IsNoAds);
		Do("tap PanelButton.onClickButton 10"); // the no-ads tab button opens no panel and leaves the tabs working
		Do("tap PanelButton.onClickButton 3");
		Assert.Equal(3, PanelButton.Instance.currentBtn);
		Assert.False(PanelButton.Instance.btnNoAds.gameObject.activeSelf);
		Assert.False(UISetting.Instance.btnNoAds.gameObject.activeSelf);
		// Resets the counter before the check.
		shown = 0;
		Do("tap StartGameManager.CallShowAdsPopUp true");
		Do("wait 1");
		Assert.Equal(0, shown);
	}

	[Fact]
	public void SoundSettingIsSavedAndRestoreFindsNothing()
	{
		StartGame();
		Do("tap PanelButton.onClickButton 4");
		Do("tap UISetting.ButtonSound");
		Assert.True(Game._saveGame._IsMusicMute);
		Assert.False(MusicGameController.Instance.MusicSource.isPlaying);

		// A restart must keep the mute, which the button's "Off" label confirms.
		StartGame();
		Do("tap PanelButton.onClickButton 4");
		Do("wait 1");
		Assert.Equal("Off", Label(UISetting.Instance.btnSound));
		Do("tap UISetting.ButtonSound");
		Assert.False(Game._saveGame._IsMusicMute);
		Assert.True(MusicGameController.Instance.MusicSource.isPlaying);

		// With nothing bought, restore opens its dialog with the empty message.
		Do("tap UISetting.ButtonRestore");
		Do("wait 2");
		Assert.True(UIRestore.Instance.IsActive);
		Assert.Equal("There’re no items to restore.", UIRestore.Instance.txtBody.text);
	}

	[Fact]
	public void GiftAfterEnoughPlaysPaysItsCoinsAfterTheRewardAd()
	{
		StartGame();
		Assert.False(GiftShown());
		// Reaching the design's play count makes the gift ready at the next check.
		Game.countPlayGame = Game._saveGame.designNumPlayForAGift;
		Do("pause");
		Do("resume");
		Do("wait 1");
		Assert.True(GiftShown());
		int coins = Game._saveGame.BitCoin;

		Do("tap PanelButton.ButtonShowRewardVideo");
		// The gift pays its 100 coins only after the reward video, then hides itself.
		Do("tap StartGameManager.FreeGiftActive");
		Do("wait 3");
		Assert.Equal(coins + 100, Game._saveGame.BitCoin);
		Assert.Equal((coins + 100).ToString(), Show("PanelButton.txtBitCoin.text"));
		Assert.False(GiftShown());
	}

	[Fact]
	public void GiftComesBackWhenItsTimerRunsOutUnlessTheDailyCapIsReached()
	{
		// A respawn of 0 seconds means the gift timer has always run out, so only the daily cap
		// can hide it.
		RemoteConfig("{\"Freegift_RespawnSeconds\":\"0\"}");
		StartGame();
		Game._saveGame.numFreeGiftCollectADay = Game._saveGame.designMaxGiftADay;
		Do("pause");
		Do("resume");
		Do("wait 1");
		Assert.False(GiftShown());

		Game._saveGame.numFreeGiftCollectADay = 0;
		Do("pause");
		Do("resume");
		Do("wait 1");
		Assert.True(GiftShown());
		// Setting the gift pushes timeInterupt more than 47 hours ahead.
		Assert.True(Game._saveGame.timeInterupt > DateTime.Now.AddHours(47));
	}

	[Fact]
	public void PopUpAdWaitsForItsTimerAndEachShownOneStepsTheCycle()
	{
		RemoteConfig("{\"Show_Ads_second\":\"20\",\"AdsType1\":\"Interstitial\",\"AdsType2\":\"Interstitial\"}");
		StartGame();
		Game._saveGame._isDoneTutorial = true;
		int shown = 0;
		AdsManager.instance.OnInterstitialShowFinished += (t, ok) => shown++;
		// Within the 20 s ad interval, the tap shows nothing.
		Do("tap PanelButton.ButtonShowInterstitial");
		Do("wait 1");
		Assert.Equal(0, shown);

		Do("wait 10");
		// After the longer wait the timer has run out, so one interstitial shows and the cycle
		// counter steps to 1.
		Do("tap PanelButton.ButtonShowInterstitial");
		Do("wait 1");
		Assert.Equal(1, shown);
		Assert.Equal(1, Game._saveGame.numShowAdsPopUp);
		// The timer restarts after an ad, so an immediate second tap shows nothing.
		Do("tap PanelButton.ButtonShowInterstitial");
		Do("wait 1");
		Assert.Equal(1, shown);
	}

	/// <summary>A short offline match, run to its end and back home.</summary>
	static void PlayMatch()
	{
		Do("tap StartGameManager.ButtonOffLine");
		// 30 s covers the 10 s match set by the rate test, plus the return home.
		Do("wait 30");
	}

	[Fact]
	public void MatchEndOpensTheRatePopUpElseTheNotificationOnTheirDays()
	{
		// The pop-ups take turns: rate first. After the rate pop-up is closed, the notification
		// comes next. Two more days bring rate back, and one more day after the store visit brings
		// the notification. After Yes, neither opens.
		RemoteConfig("{\"Match_Seconds\":\"10\"}");
		StartGame();
		PlayMatch();
		Assert.True(Game.IsRateActive);
		Assert.False(Game.IsNotyActive);
		Do("tap StartGameManager.PopUpRateDeActive");
		PlayMatch();
		Assert.False(Game.IsRateActive);
		Assert.True(Game.IsNotyActive);
		Do("tap StartGameManager.PopUpNoButton");
		Game._saveGame.dayCurrent += 2;
		PlayMatch();
		Assert.True(Game.IsRateActive);
		Assert.False(Game.IsNotyActive);
		Do("tap StartGameManager.GotoAndroidStore");
		Game._saveGame.dayCurrent += 1;
		PlayMatch();
		Assert.False(Game.IsRateActive);
		Assert.True(Game.IsNotyActive);
		Do("tap StartGameManager.PopUpYesButton");
		PlayMatch();
		Assert.False(Game.IsRateActive);
		Assert.False(Game.IsNotyActive);
	}
}
