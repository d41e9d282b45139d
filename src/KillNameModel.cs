/// <summary>
/// One kill line of PlayerController.listKillName: who killed whom.
/// </summary>
public class KillNameModel
{
	public string BugKill;
	public string BugDie;

	public KillNameModel(string BugKill, string BugDie)
	{
		this.BugKill = BugKill;
		this.BugDie = BugDie;
	}
}
