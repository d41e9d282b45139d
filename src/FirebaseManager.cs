using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase;
using Firebase.Database;
using Firebase.Extensions;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Matchmaking in the Realtime Database, under the room path of remote config (the test path while
/// debug lines show): RoomCount (last room id), Rooms/{roomId} (the DtoGameRoom record; Users lists
/// every user id that joined, NumUser those still in) and Users/{roomId}/{userId} (each player's
/// GameSessionUser, written by that player). A room takes a player while it is open (RoomStatus
/// 0), holds fewer than CC_ROOM_LIMIT and started less than Match_Join_Seconds ago; a room unchanged
/// for Match_Refresh_Seconds is stale and removed. No room found: a new one, its creator the host.
/// </summary>
public class FirebaseManager : BrineZoObject
{
	public static FirebaseManager Instance;

	private bool _isAvailable;
	private Coroutine coroFindMatch;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
		{
			_isAvailable = task.Result == DependencyStatus.Available;
		});
	}

	public bool IsFirebaseAvailable()
	{
		return _isAvailable && Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Seconds since 1970 (UTC), the clock of the rooms' time fields.
	/// </summary>
	public static double Now()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
	}

	public DatabaseReference RoomPath()
	{
		string path = GameDefineConstant.Instance.blockDebug == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE
			? FirebaseRemoteController.Instance.GetROOM_TEST_PATH() : FirebaseRemoteController.Instance.GetROOM_REAL_PATH();
		return FirebaseDatabase.DefaultInstance.GetReference(path);
	}

	public static GameRoom ToRoom(object node)
	{
		return JsonConvert.DeserializeObject<GameRoom>(JsonConvert.SerializeObject(node));
	}

	public static object ToNode(GameRoom room)
	{
		return JsonConvert.DeserializeObject<Dictionary<string, object>>(JsonConvert.SerializeObject(room));
	}

	public void StartFindMatchUpdate()
	{
		StopFindMatch();
		coroFindMatch = StartCoroutine(FindMatch());
	}

	public void StopFindMatch()
	{
		if (coroFindMatch != null)
		{
			StopCoroutine(coroFindMatch);
			coroFindMatch = null;
		}
	}

	/// <summary>
	/// Joins the first open room or creates one, within Time_Limit_Join_Room seconds; else this
	/// match and the next are fake online.
	/// </summary>
	private IEnumerator FindMatch()
	{
		yield return null;
		float timeLimit = Time.time + FirebaseRemoteController.Instance.Get_Time_Limit_Join_Room();
		DatabaseReference rooms = RoomPath().Child("Rooms");
		Task<DataSnapshot> task = rooms.GetValueAsync();
		while (!task.IsCompleted && Time.time < timeLimit)
		{
			yield return null;
		}
		int userId = -1;
		GameRoom room = null;
		if (task.IsCompleted && !task.IsFaulted)
		{
			foreach (DataSnapshot item in task.Result.Children)
			{
				GameRoom found = ToRoom(item.Value);
				if (Now() - found.LastTimeChanged > FirebaseRemoteController.Instance.Get_Match_Refresh_Seconds())
				{
					item.Reference.RemoveValueAsync();
					RoomPath().Child("Users").Child(item.Key).RemoveValueAsync();
					continue;
				}
				Task<DataSnapshot> join = item.Reference.RunTransaction(data =>
				{
					GameRoom open = ToRoom(data.Value);
					if (open == null || open.RoomStatus != 0 || open.NumUser >= FirebaseRemoteController.Instance.Get_CC_Room_Limit()
						|| Now() - open.LastStartTime > FirebaseRemoteController.Instance.Get_Match_Join_Seconds())
					{
						return TransactionResult.Abort();
					}
					userId = open.Users.Split(';').Length - 1;
					open.Users += userId + ";";
					open.NumUser++;
					data.Value = ToNode(open);
					return TransactionResult.Success(data);
				});
				while (!join.IsCompleted && Time.time < timeLimit)
				{
					yield return null;
				}
				if (join.IsCompleted && !join.IsFaulted)
				{
					room = ToRoom(join.Result.Value);
					break;
				}
			}
			if (room == null)
			{
				Task<DataSnapshot> count = RoomPath().Child("RoomCount").RunTransaction(data =>
				{
					data.Value = (data.Value == null ? 0L : Convert.ToInt64(data.Value)) + 1;
					return TransactionResult.Success(data);
				});
				while (!count.IsCompleted && Time.time < timeLimit)
				{
					yield return null;
				}
				if (count.IsCompleted && !count.IsFaulted)
				{
					room = new GameRoom();
					room.RoomId = Convert.ToInt32(count.Result.Value);
					room.NumUser = 1;
					room.Users = "0;";
					room.LastStartTime = Now();
					room.LastTimeChanged = room.LastStartTime;
					userId = 0;
					rooms.Child(room.RoomId.ToString()).SetRawJsonValueAsync(JsonConvert.SerializeObject(room));
				}
			}
		}
		coroFindMatch = null;
		if (room == null)
		{
			Debug.Log("<===### Find match failed: fake online");
			MultiplayerGame.Instance._count_fake_online = 1;
			if (MultiplayerGame.Instance._isResetRoom)
			{
				PlayerController.Instance.InitOnlineFake();
			}
			else
			{
				PlayerController.Instance.InitOnlineFakeFirst();
			}
			yield break;
		}
		Debug.Log(string.Format("<===### Room {0} joined as user {1}", room.RoomId, userId));
		MultiplayerGame.Instance.JoinRoom(room, userId);
	}
}
