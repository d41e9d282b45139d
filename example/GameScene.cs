using System;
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
		// A fresh start of the app: no static reference to an object of an earlier scene remains.
		foreach (FieldInfo field in game.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)))
		{
			if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) && !field.IsLiteral && !field.IsInitOnly && !field.DeclaringType.ContainsGenericParameters)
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
		UnityHost.EndScene();
		StartGameManager.Instance.inputName.textComponent = StartGameManager.Instance.txtName;
	}

	static bool IsSceneComponent(Type type)
	{
		return typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract && !Spawned.Contains(type.Name)
			&& type.GetFields(BindingFlags.Public | BindingFlags.Static).Any(f => f.Name.ToLowerInvariant() == "instance" && f.FieldType == type);
	}
}
