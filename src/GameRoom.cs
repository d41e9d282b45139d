using System.Collections.Generic;

/// <summary>
/// The room of an online match as MultiplayerGame holds it: the DtoGameRoom record, whose UserList
/// keeps the other players in the order their bugs were added after the bots (PlayerManager).
/// </summary>
public class GameRoom : DtoGameRoom
{
	public List<GameSessionUser> GetUserList()
	{
		return UserList;
	}
}
