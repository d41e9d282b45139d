/*
 * Drives the whole game through GameTest: StartGame builds the scene and runs frames, Do sends
 * taps, keys, waits, pause and resume, and Show reads a member by path. Each test gets a fresh
 * DataPath, so PlayerData.json and remote.json are read and written there. Assertions check both
 * the live save on StartGameManager.Instance and the file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.SimpleAndroidNotifications;
using Xunit;

/// <summary>Save upgrade, remote config and home screen; the app leaving and returning; the exit dialog; the cloud backup.</summary>
public class AppTests : GameTest
{
	[Fact]
	public void OlderSaveIsUpgradedFromItsVersionAndShownOnTheHomeScreen()
	{
		Directory.CreateDirectory(DataPath);
		// The save says version 1 and lacks most fields, so loading must run the upgrade steps;
		// CountOpenedBud 3 and isNotifyEnable false are planted to show which steps ran.
		File.WriteAllText(Path.Combine(DataPath, "PlayerData.json"), "{\"_versionCode\":1,\"SaveGameId\":7,\"Name\":\"Bartholomew\",\"BitCoin\":999,"
			+ "\"CurrentLevel\":2,\"CurrentExp\":30,\"CountOpenedBud\":3,\"isNotifyEnable\":false,\"ListBug\":[{\"skinId\":2,\"bugRare\":0},{\"skinId\":5,\"bugRare\":1}]}");
		// Only a hundredth of a second is run, so the file can be read straight after loading; the
		// further 3 seconds then let the home screen fill in.
		StartGame(0.01f);
		Assert.Contains("\"BitCoin\":999", File.ReadAllText(Path.Combine(DataPath, "PlayerData.json"))); // the upgraded save is written as it loads
		UnityEngine.UnityHost.Run(3f);
		UnityEngine.SaveGameData save = StartGameManager.Instance._saveGame;
		Assert.Equal(16, save._versionCode);
		Assert.Equal(3, save.CountOpenedBud); // step 1 is the save's own version: not run again
		Assert.True(save.isNotifyEnable); // step 4
		Assert.Equal(125, save.ListBugNotHave.Count); // step 3: every skin but the two owned
		string file = File.ReadAllText(Path.Combine(DataPath, "PlayerData.json"));
		Assert.Contains("\"_versionCode\":16", file);
		Assert.Contains("\"BitCoin\":999", file);
		// Bartholomew has 11 letters, so the first 10 are kept and three dots are added.
		Assert.Equal("Bartholome...", Show("StartGameManager.txtName.text")); // a name over 10 letters is cut
		Assert.Equal("999", Show("PanelButton.txtBitCoin.text"));
		Assert.Equal("3", Show("PanelButton.txtLevel.text"));
		Assert.Equal(0.1f, (float)Show("PanelButton.sliderExp.value"), 3);
		// In the IAP stub a product exists for each id given to the ConfigurationBuilder, so
		// finding the first IAPItemList storeID shows the catalogue was registered.
		Assert.True(AdsController.Instance.HasRewardAds());
		Assert.NotNull(UnityEngine.Purchasing.UnityIAPController.Instance.GetProduct(new IAPItemList().itemList[0].storeID));
	}

	[Fact]
	public void RemoteConfigServesDefaultsUntilAFetchBringsTheConsoleValues()
	{
		StartGame();
		// With no FIREBASE_REMOTE_CONFIG, which the GameTest constructor clears, the controller
		// serves its defaults and still reports the fetch as done.
		Assert.Equal(90, FirebaseRemoteController.Instance.Get_Match_Seconds());
		Assert.True(FirebaseRemoteController.Instance._isFetchDataDone);
		Assert.Equal("DevTest/IOS_Global", FirebaseRemoteController.Instance.GetROOM_TEST_PATH());
		string file = Path.Combine(DataPath, "remote.json");
		File.WriteAllText(file, "{\"Match_Seconds\":60,\"Enable_Ads\":\"OFF\",\"Game_Version\":17,\"LevelAI_Max\":\"many\"}");
		// The variable points the next fetch at this file; the next test's constructor resets it
		// to null.
		Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", file);
		Do("tap FirebaseRemoteController.FetchData");
		Do("wait 1");
		Assert.Equal(60, FirebaseRemoteController.Instance.Get_Match_Seconds());
		Assert.Equal(11, FirebaseRemoteController.Instance.Get_LevelAI_Max()); // not a number: the fallback
		// The string OFF for Enable_Ads reaches the save as the boolean _EnableAds false.
		Assert.Contains("\"_EnableAds\":false", File.ReadAllText(Path.Combine(DataPath, "PlayerData.json")));
		Assert.True(UIException.Instance.IsActive); // newer version: the update prompt
	}

	[Fact]
	public void LeavingTheAppSchedulesTheReminderAndALongAbsenceShowsTheLoadingScreen()
	{
		StartGame(5f); // past the intro, which a resume never interrupts
		List<FlowerModel> flowers = StartGameManager.Instance._saveGame.ListFlower;
		// Every flower gets rare 3 and 900 s except flower 2 at 600 s, and a reminder with that
		// 600 s delay is expected; flower 1 is made rare 1 to check that it is left out.
		flowers.ForEach(f => { f.FRare = 3; f.FTimeCount = 900; });
		flowers[2].FTimeCount = 600;
		flowers[1].FRare = 1;
		flowers[1].FTimeCount = 100; // below rare: no reminder for it
		Do("pause");
		Assert.Contains(NotificationManager.Scheduled, n => n.Delay == TimeSpan.FromSeconds(600) && n.Message == "A new beetle is ready to collect!");
		Do("resume");
		// Resuming cancels whatever the pause scheduled.
		Assert.Empty(NotificationManager.Scheduled);
		Assert.False(UILoading.Instance.IsAcTive);

		StartGameManager.Instance._saveGame.isNotifyEnable = false;
		Do("pause");
		Assert.Empty(NotificationManager.Scheduled);
		// Moving the interrupt time 31 s into the past makes this pause look 31 s long; the
		// back-to-back pause and resume above left the loading screen closed.
		StartGameManager.Instance._saveGame.timeInteruptForFlower -= TimeSpan.FromSeconds(31);
		Do("resume");
		Assert.True(UILoading.Instance.IsAcTive);
		Do("wait 4");
		Assert.False(UILoading.Instance.IsAcTive); // the fetch it started closes it
	}

	[Fact]
	public void EscapeOpensTheExitDialogOnTheTreeAndClosesTheSettingsTutorial()
	{
		StartGame();
		// On the home tab Escape leaves the exit dialog closed; only after switching to tab 2, the
		// tree, does Escape open it, and a second Escape closes it.
		Do("key Escape");
		Do("wait 1");
		Assert.False(UIExitGame.Instance.IsActive);
		Do("tap PanelButton.onClickButton 2");
		Do("wait 1");
		Do("key Escape");
		Assert.True(UIExitGame.Instance.IsActive);
		Do("key Escape");
		Do("wait 1");
		Assert.False(UIExitGame.Instance.IsActive);

		// On tab 4 with the settings tutorial open, Escape closes the tutorial first and keeps the
		// tab; the next Escape goes back to tab 0.
		Do("tap PanelButton.onClickButton 4");
		Do("wait 1");
		Do("tap UITutorialSetting.MoveIn");
		Do("key Escape");
		Assert.False(UITutorialSetting.Instance.IsActive);
		Assert.Equal(4, PanelButton.Instance.currentBtn);
		Do("key Escape");
		Assert.Equal(0, PanelButton.Instance.currentBtn);
	}

	[Fact]
	public void BackupUploadsFirstThenTheChosenSaveWins()
	{
		StartGame();
		// The first backup only uploads: sync is marked as set up and the backup button is hidden,
		// with no choice panel.
		Do("tap PanelButton.OnBackupBtnTouch");
		Do("wait 1");
		Assert.True(StartGameManager.Instance._saveGame.IsSetupSyncData);
		Assert.False(UISetting.Instance.btnFbBackup.gameObject.activeSelf);
		float soundY = UISetting.Instance.btnSound.transform.localPosition.y;

		// Adding 100 to the 250 a new save starts with makes the device save 350 while the
		// uploaded one stays at 250, so the second backup asks which to keep.
		Do("tap PanelButton.AddBitCoin 100");
		Do("tap PanelButton.OnBackupBtnTouch");
		Do("wait 1");
		Assert.Equal("250", Show("PanelChooseDataManagerController.AccountDataPnl.CoinTxt.text"));
		Assert.Equal("350", Show("PanelChooseDataManagerController.CurrentDataPnl.CoinTxt.text"));
		Do("tap PanelChooseDataManagerController.OnBtnConfirmTouch"); // nothing picked: nothing happens
		Do("wait 1");
		Assert.Equal(350, StartGameManager.Instance._saveGame.BitCoin);
		// Entry 0 is the account save; confirming it loads 250 into the game, the display and
		// PlayerData.json.
		Do("tap PanelChooseDataManagerController.OnTouchPanelData 0");
		Do("tap PanelChooseDataManagerController.OnBtnConfirmTouch");
		Do("wait 1");
		Assert.Equal("250", Show("PanelButton.txtBitCoin.text"));
		Assert.Equal(1f, PanelChooseDataManagerController.Instance.SelectedImg.color.a); // the highlight came onto the picked save
		Assert.Contains("\"BitCoin\":250", File.ReadAllText(Path.Combine(DataPath, "PlayerData.json")));

		Do("tap PanelButton.AddBitCoin 50");
		Do("tap PanelButton.OnBackupBtnTouch");
		Do("wait 1");
		// This time entry 1, the device save at 300, is kept, and the next backup shows 300 as the
		// account data.
		Do("tap PanelChooseDataManagerController.OnTouchPanelData 1");
		Do("tap PanelChooseDataManagerController.OnBtnConfirmTouch");
		Do("wait 1");
		Do("tap PanelButton.OnBackupBtnTouch");
		Do("wait 1");
		Assert.Equal("300", Show("PanelChooseDataManagerController.AccountDataPnl.CoinTxt.text"));
		Assert.Equal(soundY, UISetting.Instance.btnSound.transform.localPosition.y); // the settings buttons closed the gap once
	}
}
