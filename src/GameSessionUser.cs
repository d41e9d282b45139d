/// <summary>
/// A player of a room, or a bot of the host's list, as DtoGameRoom's UserList and BotList keep it:
/// the DtoGameSessionUser record under the name the room uses.
/// </summary>
public class GameSessionUser : DtoGameSessionUser
{
}
