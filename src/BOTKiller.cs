/// <summary>
/// A bot spawned by BOTManager (types 1 to 6, below 99): moved by its type's row of BOTManager's
/// AI table (see PlayerCharacter for the rules).
/// </summary>
public class BOTKiller : PlayerCharacter
{
	public void Init(int bugType, int bugUserId)
	{
		BugUserID = bugUserId;
		SetAI(BOTManager.Instance.BugAIDesign.itemList[bugType - 1]);
		InitBotCharacter(bugType);
	}
}
