using System.Collections.Generic;
using System.Globalization;
using Firebase.Database;
using Firebase.Extensions;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The match clock of every match (PanelTimeScore's time, its countdown and the end of the match),
/// the arrow to the leader, and the room of a real online match. In a room each player writes its
/// own GameSessionUser every TimeSynpot_Server seconds and reads the others'. The user with the
/// lowest id is the host: it moves the bots of areas 0 to botActiveArea (botRefArea) and writes
/// them in InfoBOTRef ("index;x;y;exp;die;jump;" per bot) with the room clock in TimeOfRoom; the
/// others follow them (PlayerManager.UpdatePlayer).
/// </summary>
public class MultiplayerGame : BrineZoObject
{
	public static MultiplayerGame Instance;

	public GameObject arrowTop1;

	public GameRoom mCurrentRoom;
	public float TimeOfRoom;
	public int _count_fake_online;
	public string ListBotNameInfo = string.Empty;
	public float mUploadDelay;
	public float mDownloadDelay;
	public bool _isResetRoom;

	private GameSessionUser mMyUser;
	private List<GameSessionUser> mRoomUsers;
	private DatabaseReference usersRef;
	private float timeUpload;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	public void Init()
	{
		_count_fake_online = 0;
		arrowTop1.SetActive(false);
	}

	/// <summary>
	/// Every match starts here: out of any room, clock at 0, countdown stopped.
	/// </summary>
	public void InitForStartGame()
	{
		FirebaseManager.Instance.StopFindMatch();
		ResetClock(false);
		ListBotNameInfo = string.Empty;
		arrowTop1.SetActive(false);
	}

	/// <summary>
	/// A new online match after one (PlayerController.ResetGameOnline cleared the map).
	/// </summary>
	public void InitReset()
	{
		ResetClock(true);
		FirebaseManager.Instance.StartFindMatchUpdate();
	}

	private void ResetClock(bool isResetRoom)
	{
		CheckClearRoom();
		_isResetRoom = isResetRoom;
		TimeOfRoom = 0;
		PanelTimeScore.Instance.StopAllCoroutines();
		PanelTimeScore.Instance._isCounting = false;
	}

	/// <summary>
	/// FirebaseManager found or made the room: the world is built from it and the match starts.
	/// </summary>
	public void JoinRoom(GameRoom room, int userId)
	{
		PlayerController controller = PlayerController.Instance;
		mCurrentRoom = room;
		room.UserList = new List<GameSessionUser>();
		ListBotNameInfo = room.ListBotNameInfo;
		controller._isFakeOnline = false;
		BoomManager.Instance.AddBoomOnLine(room.ListBoomInfo);
		if (_isResetRoom)
		{
			MainCharacterController.Instance.ReInitMain(userId);
			PlayerManager.Instance.Init();
		}
		else
		{
			MainCharacterController.Instance.Init(0, userId);
			SearchFoodManager.Instance.Init();
			MapManager.Instance.Init();
			PlayerManager.Instance.Init();
			CameraControl.Instance.OnInit(controller.bugDefaultModel.Camera);
			TextKillManager.Instance.Init();
			ScoreManager.Instance.Init();
		}

		mMyUser = new GameSessionUser();
		mMyUser.UserId = userId;
		mMyUser.RoomId = room.RoomId;
		mMyUser.UserName = StartGameManager.Instance._saveGame.Name;
		mMyUser.BugSkinType = MainCharacterController.Instance.BugSkinType;
		mMyUser.BugSkinId = MainCharacterController.Instance.BugSkinId;
		MainCharacterController.Instance.botRefArea = new List<int>();
		TimeOfRoom = 0;
		timeUpload = 0;
		mRoomUsers = null;
		usersRef = FirebaseManager.Instance.RoomPath().Child("Users").Child(room.RoomId.ToString());
		usersRef.ValueChanged += OnUsersChanged;

		StartGameManager.Instance.DoneOnlineEffect();
		controller._isStopGame = false;
		controller._isUpdateAllDone = true;
		controller.Inited = true;
	}

	private void OnUsersChanged(object sender, ValueChangedEventArgs args)
	{
		List<GameSessionUser> users = new List<GameSessionUser>();
		foreach (DataSnapshot item in args.Snapshot.Children)
		{
			users.Add(JsonConvert.DeserializeObject<GameSessionUser>(item.GetRawJsonValue()));
		}
		mRoomUsers = users;
	}

	/// <summary>
	/// One frame of a real online match: the others' latest records, the clock, the upload.
	/// </summary>
	public void UpdateMulti()
	{
		if (mMyUser == null)
		{
			return;
		}
		ApplyUsers();
		TimeOfRoom += Time.deltaTime;
		UpdateTimeInGame(TimeOfRoom);
		timeUpload -= Time.deltaTime;
		if (mMyUser != null && timeUpload <= 0f)
		{
			timeUpload = FirebaseRemoteController.Instance.Get_TimeSynpot_Server();
			Upload();
		}
	}

	private void ApplyUsers()
	{
		List<GameSessionUser> users = mRoomUsers;
		if (users == null)
		{
			return;
		}
		mRoomUsers = null;
		PlayerManager manager = PlayerManager.Instance;
		int hostId = mMyUser.UserId;
		foreach (GameSessionUser user in users)
		{
			hostId = Mathf.Min(hostId, user.UserId);
		}
		SetHost(hostId == mMyUser.UserId);
		foreach (GameSessionUser user in mCurrentRoom.GetUserList())
		{
			if (!users.Exists(item => item.UserId == user.UserId) && !manager.GetPlayerByUserId(user.UserId)._isRemoved)
			{
				manager.RemovePlayerBug(user.UserId);
			}
		}
		foreach (GameSessionUser user in users)
		{
			if (user.UserId == mMyUser.UserId)
			{
				continue;
			}
			int index = mCurrentRoom.GetUserList().FindIndex(item => item.UserId == user.UserId);
			if (index < 0)
			{
				manager.AddPlayerBug(user.UserId, user.UserName, user.BugSkinType, user.BugSkinId, new Vector3(user.PosX, user.PosY, 0), user.BugFlagId);
				mCurrentRoom.GetUserList().Add(user);
			}
			else
			{
				mCurrentRoom.GetUserList()[index] = user;
			}
			PlayerCharacter player = manager.GetPlayerByUserId(user.UserId);
			player.netPosition = new Vector2(user.PosX, user.PosY);
			player.netExp = user.BugExp;
			player.netJump = user.IsJumped;
			player.netDie = user.YouDie;
			mDownloadDelay = Mathf.Max(0f, (float)(FirebaseManager.Now() - user.TimeStamp));
			if (user.ImHost && !mMyUser.ImHost)
			{
				TimeOfRoom = user.TimeOfRoom;
				ApplyBots(user.InfoBOTRef);
			}
		}
		mCurrentRoom.NumUser = users.Count;
	}

	/// <summary>
	/// The host moves the bots of areas 0 to botActiveArea; the others move none.
	/// </summary>
	private void SetHost(bool isHost)
	{
		mMyUser.ImHost = isHost;
		List<int> areas = new List<int>();
		for (int i = 0; isHost && i <= PlayerController.Instance.botActiveArea; i++)
		{
			areas.Add(i);
		}
		MainCharacterController.Instance.botRefArea = areas;
	}

	private void ApplyBots(string infoBot)
	{
		string[] info = infoBot.Split(';');
		for (int i = 0; i + 5 < info.Length; i += 6)
		{
			PlayerCharacter player = PlayerManager.Instance.GetPlayer(int.Parse(info[i]));
			player.netPosition = new Vector2(float.Parse(info[i + 1], CultureInfo.InvariantCulture), float.Parse(info[i + 2], CultureInfo.InvariantCulture));
			player.netExp = float.Parse(info[i + 3], CultureInfo.InvariantCulture);
			player.netDie = info[i + 4] == "1";
			player.netJump = info[i + 5] == "1";
		}
	}

	private string InfoBots()
	{
		string infoBot = string.Empty;
		PlayerManager manager = PlayerManager.Instance;
		foreach (int area in MainCharacterController.Instance.botRefArea)
		{
			for (int i = manager.ListBotSplit[area][0]; i < manager.ListBotSplit[area][1] && i < PlayerController.Instance.GetTotalBot(); i++)
			{
				PlayerCharacter bot = manager._listPlayer[i];
				infoBot += i + ";" + bot.transform.localPosition.x.ToString("0.00", CultureInfo.InvariantCulture) + ";" + bot.transform.localPosition.y.ToString("0.00", CultureInfo.InvariantCulture) + ";"
					+ bot.BugExp.ToString("0.00", CultureInfo.InvariantCulture) + ";" + (bot.YouDie ? 1 : 0) + ";" + (bot._isJumping ? 1 : 0) + ";";
			}
		}
		return infoBot;
	}

	private void Upload()
	{
		MainCharacterController main = MainCharacterController.Instance;
		double start = FirebaseManager.Now();
		mMyUser.PosX = main.transform.localPosition.x;
		mMyUser.PosY = main.transform.localPosition.y;
		mMyUser.IsJumped = main._isJumping;
		mMyUser.BugExp = main.BugExp;
		mMyUser.YouDie = main.YouDie;
		mMyUser.BugFlagId = main.BugFlagId;
		mMyUser.TimeOfRoom = TimeOfRoom;
		mMyUser.InfoBOTRef = mMyUser.ImHost ? InfoBots() : string.Empty;
		mMyUser.TimeStamp = start;
		usersRef.Child(mMyUser.UserId.ToString()).SetRawJsonValueAsync(JsonConvert.SerializeObject(mMyUser)).ContinueWithOnMainThread(task =>
		{
			mUploadDelay = (float)(FirebaseManager.Now() - start);
		});
		if (mMyUser.ImHost)
		{
			FirebaseManager.Instance.RoomPath().Child("Rooms").Child(mMyUser.RoomId.ToString()).Child("LastTimeChanged").SetValueAsync(start);
		}
	}

	/// <summary>
	/// Leaves the room: the player's record goes, the room with its last player.
	/// </summary>
	public void CheckClearRoom()
	{
		if (mMyUser == null)
		{
			return;
		}
		usersRef.ValueChanged -= OnUsersChanged;
		usersRef.Child(mMyUser.UserId.ToString()).RemoveValueAsync();
		FirebaseManager.Instance.RoomPath().Child("Rooms").Child(mMyUser.RoomId.ToString()).RunTransaction(data =>
		{
			GameRoom room = FirebaseManager.ToRoom(data.Value);
			if (room == null)
			{
				return TransactionResult.Abort();
			}
			room.NumUser--;
			data.Value = room.NumUser > 0 ? FirebaseManager.ToNode(room) : null;
			return TransactionResult.Success(data);
		});
		mMyUser = null;
		mRoomUsers = null;
		MainCharacterController.Instance.botRefArea = new List<int>();
	}

	/// <summary>
	/// The clock at time seconds of Match_Seconds: minutes and seconds left, the countdown for the
	/// last DefaultTimeCountDown seconds, the rank, and the end of the match at 0.
	/// </summary>
	public void UpdateTimeInGame(float time)
	{
		PlayerController controller = PlayerController.Instance;
		PanelTimeScore panel = PanelTimeScore.Instance;
		TimeOfRoom = time;
		float timeLeft = Mathf.Max(0f, FirebaseRemoteController.Instance.Get_Match_Seconds() - time);
		if (!panel._isCounting)
		{
			panel.txtHour.text = ((int)timeLeft / 60).ToString("00");
			panel.txtMinutes.text = ((int)timeLeft % 60).ToString("00");
		}
		if (timeLeft <= controller.DefaultTimeCountDown)
		{
			panel.TimeCountDownAction();
		}
		if (controller.isOnlineModeActive)
		{
			panel.txtToalBot.text = (PlayerManager.Instance._listPlayer.FindAll(item => !item._isRemoved).Count + 1).ToString();
		}
		UIManager.Instance.UpdatePanelTimeScore();
		if (timeLeft <= 0f && !controller._isOverGame)
		{
			if (mMyUser != null && mMyUser.ImHost)
			{
				FirebaseManager.Instance.RoomPath().Child("Rooms").Child(mMyUser.RoomId.ToString()).Child("RoomStatus").SetValueAsync(1);
			}
			CheckClearRoom();
			controller._isOverGame = true;
			controller._isStopGame = true;
			if (!PanelPause.Instance._isActive)
			{
				UIManager.Instance.GameOver();
			}
		}
	}

	/// <summary>
	/// Points the arrow from the player's bug towards the leader while the leader is out of view.
	/// </summary>
	public void UpdateArrowTop1Pos(Transform top1)
	{
		MainCharacterController main = MainCharacterController.Instance;
		Vector2 direction = top1.position - main.transform.position;
		float radius = CameraControl.Instance.GetComponent<Camera>().orthographicSize * 0.8f;
		bool isShow = top1 != main.transform && !main.YouDie && direction.magnitude > radius;
		arrowTop1.SetActive(isShow);
		if (isShow)
		{
			arrowTop1.transform.position = main.transform.position + (Vector3)(direction.normalized * radius);
			arrowTop1.transform.SetEulerZ(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90f);
		}
	}
}
