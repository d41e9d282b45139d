// Stand-in for Unity's Time, Debug, Application, Screen, QualitySettings, Input and KeyCode (state driven by UnityHost).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate { get; set; } = 30;
		/// <summary>
		/// Fixed at Android on any machine; Unity reports the platform it actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get; } = RuntimePlatform.Android;
		public static string version { get; } = "1.0";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				p = Path.GetFullPath(string.IsNullOrEmpty(p) ? "data" : p);
				Directory.CreateDirectory(p);
				return p;
			}
		}

		/// <summary>
		/// OpenURL and Quit only log here; Unity opens the link or closes the player.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
		static int level = 2;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
	}

	public enum KeyCode { Space, Escape, Q, E }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}
}
