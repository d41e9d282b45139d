/*
 * Tests for the first start and its save file, the player name, and a full offline match.
 */
using System.IO;
using Xunit;

/// <summary>The start, the name and the offline match.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void FirstRunCreatesTheSaveAndTheNextRunReadsItBack()
	{
		StartGame(0.01f);
		// The save file is checked straight after this start, before UnityHost.Run moves the game
		// on.
		Assert.Contains("\"ListBugNotHave\":[{", File.ReadAllText(Path.Combine(DataPath, "PlayerData.json"))); // the new save is written as it is made
		UnityEngine.UnityHost.Run(3f);
		Assert.Equal("250", Show("PanelButton.txtBitCoin.text"));
		StartGameManager.Instance._saveGame.BitCoin = 777;
		// The save is written directly, so the restart below reads 777 back from disk.
		SaveGameManager.SaveGame();

		StartGame();
		Assert.Equal(777, StartGameManager.Instance._saveGame.BitCoin);
		Assert.Equal("777", Show("PanelButton.txtBitCoin.text"));
	}

	[Fact]
	public void TypedNameFollowsToTheLabelAndIsSavedAtMatchStart()
	{
		StartGame();
		Do("type StartGameManager.inputName Ann");
		Do("wait 1");
		Assert.Equal("Ann", Show("StartGameManager.txtUserName.text"));
		Do("tap StartGameManager.ButtonClear");
		Do("wait 1");
		Assert.Equal("", Show("StartGameManager.txtUserName.text"));
		Do("type StartGameManager.inputName Bob");
		// The name typed after clearing is the one saved when the offline match starts.
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 5");
		Assert.Equal("Bob", StartGameManager.Instance._saveGame.Name);
	}

	[Fact]
	public void OfflineMatchRunsToItsEndAndPaysOnReturnHome()
	{
		// A fixed seed makes the random spawns the same on every run.
		UnityEngine.Random.InitState(7);
		StartGame();
		int coins = StartGameManager.Instance._saveGame.BitCoin;
		Do("tap StartGameManager.ButtonOffLine");
		// Reflection on the private field throws if the field is renamed. Moving the join time
		// back lets TimePlay reach 75 s.
		typeof(StartGameManager).GetField("timeJoinGame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(StartGameManager.Instance, System.DateTime.Now.AddSeconds(-75)); // a stay of 75 s on the clock
		Do("wait 5");
		Assert.Equal(20, PlayerManager.Instance._listPlayer.Count);
		Assert.Equal(50, FoodManager.Instance._listFood.Count);
		UnityEngine.Vector3 before = MainCharacterController.Instance.transform.position;
		// Holding the axis right moves the player more than one unit in a second.
		Do("axis 1 0");
		Do("wait 1");
		Assert.True(MainCharacterController.Instance.transform.position.x > before.x + 1f);
		Do("wait 100");
		// The play count and the payout change only once the match ends and the game returns home.
		Assert.Equal(1, StartGameManager.Instance.countPlayGame);
		Assert.True(StartGameManager.Instance._saveGame.TimePlay >= 75f);
		Assert.True(StartGameManager.Instance._saveGame.BitCoin > coins);
		Assert.False(StartGameManager.Instance._isInGame);
	}
}
