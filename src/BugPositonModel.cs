/// <summary>
/// One entry of PlayerController.listPosition: a bug of the match and its id (its index in that
/// list), which the leaderboard sorts by score.
/// </summary>
public class BugPositonModel
{
	public int bugID;
	public Character character;

	public BugPositonModel(int bugID, Character character)
	{
		this.bugID = bugID;
		this.character = character;
	}
}
