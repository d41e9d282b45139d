using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace Weldenex
{
	/// <summary>
	/// Reads and writes the save as one JSON file under Application.persistentDataPath. The temp file
	/// holds the other copy (the one brought down from the cloud) that the choose-data panel shows.
	/// </summary>
	public static class GameDataHelper
	{
		// Version code of this build. A save stored with a lower code is upgraded step by step by
		// SaveGameManager.SynsNewVersionCode (its last step is 16).
		public const int VERSION_CODE_VER1 = 16;
		public const int CURRENT_VERSION_CODE = VERSION_CODE_VER1;

		const string PLAYER_FILE = "PlayerData.json";
		const string PLAYER_TEMP_FILE = "PlayerTempData.json";

		// Replace: lists the constructor fills (first bug, four flowers) are swapped for the stored
		// ones instead of being appended to.
		static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
		{
			ObjectCreationHandling = ObjectCreationHandling.Replace
		};

		public static SaveGame LoadPlayerData()
		{
			return Load(PLAYER_FILE);
		}

		public static void SavePlayerData(SaveGame data)
		{
			Save(PLAYER_FILE, data);
		}

		public static SaveGame LoadPlayerTempData()
		{
			return Load(PLAYER_TEMP_FILE);
		}

		public static void SavePlayerTempData(SaveGame data)
		{
			Save(PLAYER_TEMP_FILE, data);
		}

		public static string ToJson(SaveGame data)
		{
			return JsonConvert.SerializeObject(data, _settings);
		}

		public static SaveGame FromJson(string json)
		{
			return JsonConvert.DeserializeObject<SaveGameData>(json, _settings);
		}

		// No file yet gives null, so the caller makes a new save.
		static SaveGame Load(string fileName)
		{
			string path = Path.Combine(Application.persistentDataPath, fileName);
			if (!File.Exists(path))
				return null;
			return FromJson(File.ReadAllText(path));
		}

		static void Save(string fileName, SaveGame data)
		{
			File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), ToJson(data));
		}
	}
}
