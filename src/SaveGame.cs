using System;

namespace Weldenex
{
	/// <summary>
	/// Base of every save written by GameDataHelper. SaveGameId grows by one on each save, so of two
	/// copies of the same player the one with the higher id is the newer.
	/// </summary>
	[Serializable]
	public class SaveGame
	{
		public int SaveGameId;
	}
}
