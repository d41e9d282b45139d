using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host's part of loading the game's scene: one GameObject for each component that the
/// scene holds (every component that the game reaches through a static Instance), the food
/// templates that FoodManager finds by tag, and the MultiplayerGame beside PlayerController.
/// Inspector fields left unset become blank placeholders when the scene ends.
/// </summary>
public static class GameScene
{
	/// <summary>Components with a static Instance that live on spawned objects or beside another component.</summary>
	static readonly string[] Spawned = { "BotCharacter", "MultiplayerGame" };

	/// <summary>Components whose Awake others' Awake reads, first (the scene's script execution order).</summary>
	static readonly string[] First = { "StartGameManager", "MusicClipDefines" };

	public static void Build()
	{
		UnityHost.Reset();
		Assembly game = typeof(StartGameManager).Assembly;
		// A fresh start of the app: no static reference to an object (or a store, by its interface) of an earlier scene remains.
		foreach (FieldInfo field in game.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)))
		{
			if ((typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsInterface) && !field.IsLiteral && !field.IsInitOnly && !field.DeclaringType.ContainsGenericParameters)
			{
				field.SetValue(null, null);
			}
		}
		UnityHost.BeginScene();
		foreach (Type type in game.GetTypes().Where(IsSceneComponent).OrderBy(t => First.Contains(t.Name) ? Array.IndexOf(First, t.Name) : First.Length))
		{
			GameObject holder = new GameObject(type.Name);
			holder.AddComponent(type);
			if (type.Name == "PlayerController" && game.GetType("MultiplayerGame") != null)
			{
				holder.AddComponent(game.GetType("MultiplayerGame"));
			}
		}
		for (int i = 0; i < 10; i++)
		{
			new GameObject("FoodTemp " + i).tag = "foodTemp";
		}
		// The design values that the scene's Inspector gives (the map is MapManager.MapSize wide each way).
		PlayerManager players = UnityHost.Find<PlayerManager>();
		players.MinRandomPlace = -120f;
		players.MaxRandomPlace = 120f;
		BoomManager spikes = UnityHost.Find<BoomManager>();
		spikes._totalBoom = 20;
		spikes.MinRandomPlace = -120f;
		spikes.MaxRandomPlace = 120f;
		// The end-of-match chest: the little bug (tagged for CoinManager's trigger) starts left of the coin it walks to.
		PanelInGame inGame = UnityHost.Find<PanelInGame>();
		inGame.bugUI = new GameObject("bugUI") { tag = "BugUI" };
		inGame.bugUI.AddComponent<BoxCollider2D>();
		inGame.bugUI.transform.localPosition = new Vector3(-200f, 0f, 0f);
		// The flag atlas: one sprite per country, named by its two-letter code, in code order.
		ScoreManager scores = UnityHost.Find<ScoreManager>();
		scores.AtlasFlag = new UnityEngine.U2D.SpriteAtlas();
		foreach (string code in CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => new RegionInfo(c.Name).TwoLetterISORegionName).Where(c => c.Length == 2 && char.IsLetter(c[0])).Distinct().OrderBy(c => c))
		{
			scores.AtlasFlag.GetSprite(code);
		}
		// The choose-data panel's highlight sits in a frame that moves onto the picked save.
		PanelChooseDataManagerController choose = UnityHost.Find<PanelChooseDataManagerController>();
		choose.SelectedImg = new GameObject("SelectedImg").AddComponent<UnityEngine.UI.Image>();
		choose.SelectedImg.transform.SetParent(new GameObject("SelectedFrame").transform);
		UnityHost.EndScene();
		StartGameManager.Instance.inputName.textComponent = StartGameManager.Instance.txtName;
	}

	static bool IsSceneComponent(Type type)
	{
		return typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && !Spawned.Contains(type.Name)
			&& type.GetFields(BindingFlags.Public | BindingFlags.Static).Any(f => f.Name.ToLowerInvariant() == "instance" && f.FieldType == type);
	}
}
