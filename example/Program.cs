using System;

/// <summary>
/// The start: builds the scene, runs Awake/Start and the first frames, then reads one command a
/// line from standard input until it ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Build();
		UnityEngine.UnityHost.Run(1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Commands.Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
