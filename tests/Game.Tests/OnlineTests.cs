/*
 * Tests for online play, driven through the game's own buttons and a fake clock, network and
 * Firebase database. StartOnline writes a remote config file, points FIREBASE_REMOTE_CONFIG at it
 * and then starts the game, so the config must be in place before StartGame. Users and Player let
 * a test read the current room's user records or write fake players into them. The tests cover the
 * first-run tutorial and fake online mode, the low-quality fallback, losing the network, hosting a
 * room, joining a room, and pausing.
 */
using System;
using System.IO;
using System.Linq;
using Firebase.Database;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

/// <summary>The online match and its pause rule.</summary>
public class OnlineTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance of the class for each test, so each test gets its own room path
	/// and never sees rooms or users written by another test.
	/// </summary>
	readonly string roomPath = "Test/" + Guid.NewGuid().ToString("N");

	/// <summary>Remote config turns online play on, in a room path of this test's own; the tutorial is done.</summary>
	void StartOnline()
	{
		// The folder may not exist yet on a fresh run, and WriteAllText would throw without it.
		Directory.CreateDirectory(DataPath);
		string config = Path.Combine(DataPath, "remote.json");
		File.WriteAllText(config, "{\"OnlineMode_Active\": 1, \"Room_Real_Path\": \"" + roomPath + "\"}");
		Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", config);
		StartGame();
		// This is set after the start, so the online button skips the tutorial and goes straight
		// to matchmaking.
		StartGameManager.Instance._saveGame._isDoneTutorial = true;
	}

	DatabaseReference Users()
	{
		// Reads roomPath/Users/<room id>. It throws if no room has been joined yet, so call it
		// only after the match has started.
		return FirebaseDatabase.DefaultInstance.GetReference(roomPath).Child("Users").Child(MultiplayerGame.Instance.mCurrentRoom.RoomId.ToString());
	}

	static GameSessionUser Player(int id, bool host, float timeOfRoom, string bots)
	{
		// Only the id, host flag, clock and bot string vary between players. The position is
		// always (3, 4).
		return new GameSessionUser { UserId = id, UserName = "P" + id, ImHost = host, TimeOfRoom = timeOfRoom, InfoBOTRef = bots, PosX = 3, PosY = 4 };
	}

	[Fact]
	public void FirstOnlineShowsTheTutorialThenFakeOnlineAndItsReplayHasSpikes()
	{
		StartGame();
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 1");
		Assert.True(UITutorial.Instance._isActive);
		// Four Next taps reach the end of the tutorial.
		for (int i = 0; i < 4; i++)
		{
			Do("tap UITutorial.ButtonNext");
		}
		Do("wait 6");
		Assert.False(StartGameManager.Instance.PanelTutorial.activeSelf);
		Assert.True(StartGameManager.Instance._saveGame._isDoneTutorial);
		Assert.True(PlayerController.Instance._isFakeOnline && PlayerController.Instance.Inited);
		Assert.Equal(20, PlayerManager.Instance._listPlayer.Count);
		// A 100 s wait runs the match to its end and returns home.
		Do("wait 100");
		Assert.False(StartGameManager.Instance._isInGame);

		Do("wait 3");
		Do("tap StartGameManager.ButtonOnLine");
		Do("tap StartGameManager.ButtonOnLine"); // a double tap starts one match
		Do("wait 7");
		Assert.Equal(4, StartGameManager.Instance.countOnlinePlay); // each start: LoadingActiveOnline and PlayerController.Init count it
		Assert.True(PlayerController.Instance._isFakeOnline && PlayerController.Instance.Inited);
		Assert.Equal(20, BoomManager.Instance._listBoom.Count);
	}

	[Fact]
	public void LowQualityPlaysFakeOnlineEvenWhenOnlineIsOn()
	{
		StartOnline();
		// At quality level 0, fake online is used even though remote config turns online on.
		QualitySettings.SetQualityLevel(0);
		try
		{
			Do("tap StartGameManager.ButtonOnLine");
			Do("wait 7");
			Assert.True(PlayerController.Instance._isFakeOnline && PlayerController.Instance.Inited);
			Assert.Null(MultiplayerGame.Instance.mCurrentRoom);
		}
		finally
		{
			// Runs even when an assertion throws, so level 0 is never left set for later tests.
			QualitySettings.SetQualityLevel(2);
		}
	}

	[Fact]
	public void NoNetworkShowsTheDialogBeforeAndDuringAnOnlineMatch()
	{
		StartOnline();
		// With the network off before the tap, the match never initialises and only the dialog
		// shows.
		Do("network off");
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 3");
		Assert.Equal("No internet connection detected.", Show("UIException.txtMessage.text"));
		Assert.False(PlayerController.Instance.Inited);
		Do("tap UIException.MoveOut");
		Do("wait 3");
		Assert.True(StartGameManager.Instance._isHomeActive);

		Do("network on");
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 7");
		Assert.False(PlayerController.Instance._isFakeOnline);
		// Dropping the network mid-match stops the game and shows the same dialog.
		Do("network off");
		Do("wait 1");
		Assert.True(PlayerController.Instance._isStopGame && UIException.Instance.IsActive);
		Do("tap UIException.MoveOut");
		Do("wait 3");
		Assert.False(StartGameManager.Instance._isInGame);
	}

	[Fact]
	public void FirstPlayerMakesTheRoomAndHostsItsBotsAndClockWhileOthersComeAndGo()
	{
		StartOnline();
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 7");
		Assert.False(PlayerController.Instance._isFakeOnline);
		// As the first and only player, this client creates the room and drives all five bot
		// references.
		Assert.Equal(5, MainCharacterController.Instance.botRefArea.Count);
		GameSessionUser mine = JsonConvert.DeserializeObject<GameSessionUser>(Users().Child("0").GetValueAsync().Result.GetRawJsonValue());
		Assert.True(mine.ImHost && mine.TimeOfRoom > 1f);
		// The user id is 0 and the host's InfoBOTRef begins with its own id.
		Assert.StartsWith("0;", mine.InfoBOTRef);

		// A fake non-host joins as user 1, which adds a 21st player to the 20 already there.
		Users().Child("1").SetRawJsonValueAsync(JsonConvert.SerializeObject(Player(1, false, 0, "")));
		Do("wait 1");
		Assert.Equal(21, PlayerManager.Instance._listPlayer.Count);
		PlayerCharacter other = PlayerManager.Instance.GetPlayerByUserId(1);
		Assert.Equal("P1", other.BugName);
		// Removing the record marks the player as removed.
		Users().Child("1").RemoveValueAsync();
		Do("wait 1");
		Assert.True(other._isRemoved);
	}

	[Fact]
	public void PlayerJoiningAnOpenRoomFollowsTheHostsClockAndBots()
	{
		StartOnline();
		// Room 7 already has user 0, and its times are now, so matchmaking joins it rather than
		// making a new room.
		GameRoom room = new GameRoom { RoomId = 7, NumUser = 1, Users = "0;", LastStartTime = FirebaseManager.Now(), LastTimeChanged = FirebaseManager.Now() };
		room.ListBotNameInfo = string.Concat(Enumerable.Repeat("1;1;5;2;", 20));
		DatabaseReference root = FirebaseDatabase.DefaultInstance.GetReference(roomPath);
		root.Child("Rooms/7").SetRawJsonValueAsync(JsonConvert.SerializeObject(room));
		// The host's clock stands at 40 s. The second and third fields of its bot string, 5.00 and
		// 6.00, become player 0's net position.
		root.Child("Users/7/0").SetRawJsonValueAsync(JsonConvert.SerializeObject(Player(0, true, 40, "0;5.00;6.00;3.00;0;0;")));
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 7");
		Assert.Equal(7, MultiplayerGame.Instance.mCurrentRoom.RoomId);
		// A joining client holds no bots; the host runs them.
		Assert.Empty(MainCharacterController.Instance.botRefArea);
		// The joiner starts from the host's 40 s plus the time spent waiting.
		Assert.InRange(MultiplayerGame.Instance.TimeOfRoom, 40f, 45f);
		Assert.Equal(new Vector2(5, 6), PlayerManager.Instance.GetPlayer(0).netPosition);
		Assert.Equal("P0", PlayerManager.Instance.GetPlayerByUserId(0).BugName);
	}

	[Fact]
	public void ShortAbsenceInAnOnlineMatchAdvancesTheClockAndLongOneDisconnects()
	{
		// Uses StartGame directly, with no room config of its own.
		StartGame();
		StartGameManager.Instance._saveGame._isDoneTutorial = true;
		Do("tap StartGameManager.ButtonOnLine");
		Do("wait 7");
		float time = MultiplayerGame.Instance.TimeOfRoom;
		Do("pause");
		Do("resume");
		Do("wait 0.5");
		// The clock moves on by 1.4 to 2 s across the pause, more than the 0.5 s waited, and the
		// pause panel opens.
		Assert.InRange(MultiplayerGame.Instance.TimeOfRoom, time + 1.4f, time + 2f);
		Assert.True(PanelPause.Instance._isActive);

		Do("pause");
		// Moving the interrupt time 10 s into the past turns the pause into a long absence, so
		// resuming disconnects.
		StartGameManager.Instance._saveGame.timeInteruptForFlower = DateTime.Now.AddSeconds(-10);
		Do("resume");
		Do("wait 0.5");
		Assert.True(UIException.Instance.IsActive && PlayerController.Instance._isStopGame);
		Assert.Equal("You’re disconnected from the game !", Show("UIException.txtMessage.text"));
	}
}
