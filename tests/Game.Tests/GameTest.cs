using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as example/ does, with its own empty data folder.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
		Environment.SetEnvironmentVariable("FIREBASE_REMOTE_CONFIG", null);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Do("axis 0 0");
	}

	/// <summary>Builds the scene and runs the first seconds, as the start does.</summary>
	protected static void StartGame(float seconds = 3f)
	{
		GameScene.Build();
		UnityHost.Run(seconds);
	}

	protected static void Do(string command)
	{
		Commands.Run(command);
	}

	protected static object Show(string path)
	{
		return Commands.Show(path);
	}

	public void Dispose()
	{
		UnityHost.Reset();
		if (Directory.Exists(DataPath))
		{
			Directory.Delete(DataPath, true);
		}
	}
}
