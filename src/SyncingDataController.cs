using System;
using System.Collections;
using System.Text;
using Firebase.Storage;
using UnityEngine;
using Weldenex;

/// <summary>
/// Cloud backup of the save: it goes up to and comes down from Firebase Storage under the
/// signed-in user's id, as the same JSON that GameDataHelper keeps on the device.
/// </summary>
public class SyncingDataController : BrineZoObject
{
	// Largest save accepted on download, in bytes.
	private const long MAX_DATA_BYTES = 1024 * 1024;

	public static SyncingDataController Instance;

	// The account's save from the last download; null when the account holds none.
	private SaveGameData _CloudData;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// The backup button: signs in, then lets the player choose between the device's save and the
	/// account's when the account already holds one; otherwise this save goes up at once.
	/// </summary>
	public void BackupDataProgress()
	{
		StartCoroutine(BackupDataCoro());
	}

	/// <summary>
	/// Replaces the device's save by the account's; the callback tells whether there was one.
	/// </summary>
	public void DownloadData(Action<bool> callback)
	{
		StartCoroutine(DownloadDataCoro(callback));
	}

	/// <summary>
	/// Stores the device's save in the account; the callback tells whether it was stored.
	/// </summary>
	public void UploadData(Action<bool> callback)
	{
		StartCoroutine(UploadDataCoro(callback));
	}

	/// <summary>
	/// After a match: once the backup is set up, the new progress goes up without asking.
	/// </summary>
	public void UploadNewDataProgress()
	{
		if (StartGameManager.Instance._saveGame.IsSetupSyncData && FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser != null)
		{
			UploadData(null);
		}
	}

	private IEnumerator BackupDataCoro()
	{
		yield return FirebaseModuleManagerController.Instance.Authentication_GC.SignIn();
		if (FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser == null)
		{
			yield break;
		}
		yield return DownloadTempData();
		if (_CloudData != null)
		{
			// The panel shows the temp copy beside the device's save; its confirm button calls
			// DownloadData or UploadData.
			PanelChooseDataManagerController.Instance.SetUpPanel();
			PanelChooseDataManagerController.Instance.Show();
		}
		else
		{
			UploadData((bool isSuccessful) => {
				if (isSuccessful)
				{
					StartGameManager.Instance._saveGame.IsSetupSyncData = true;
					SaveGameManager.SaveGame();
				}
				PanelButton.Instance.RefreshGUI();
			});
		}
	}

	private IEnumerator DownloadDataCoro(Action<bool> callback)
	{
		yield return DownloadTempData();
		if (_CloudData != null)
		{
			StartGameManager.Instance._saveGame = _CloudData;
			// Saving also upgrades a copy stored by an older version.
			SaveGameManager.SaveGame();
		}
		callback(_CloudData != null);
	}

	private IEnumerator UploadDataCoro(Action<bool> callback)
	{
		var task = GetUserDataReference().PutBytesAsync(Encoding.UTF8.GetBytes(GameDataHelper.ToJson(StartGameManager.Instance._saveGame)));
		while (!task.IsCompleted)
		{
			yield return null;
		}
		callback?.Invoke(task.IsCompletedSuccessfully);
	}

	// Brings the account's save down into _CloudData and the temp copy.
	private IEnumerator DownloadTempData()
	{
		_CloudData = null;
		var task = GetUserDataReference().GetBytesAsync(MAX_DATA_BYTES);
		while (!task.IsCompleted)
		{
			yield return null;
		}
		// A fault means the account holds no save yet.
		if (task.IsCompletedSuccessfully)
		{
			_CloudData = GameDataHelper.FromJson(Encoding.UTF8.GetString(task.Result)) as SaveGameData;
			GameDataHelper.SavePlayerTempData(_CloudData);
		}
	}

	private StorageReference GetUserDataReference()
	{
		return FirebaseStorage.DefaultInstance.GetReference("SaveData/" + FirebaseModuleManagerController.Instance.Authentication_GC.Auth.CurrentUser.UserId);
	}
}
