using UnityEngine;

/// <summary>
/// A bot spawned by BOTManager with type 99 or above: it plays like a named player, with a name
/// from the name table and BOTManager's strongest AI model (see PlayerCharacter for the rules).
/// </summary>
public class BOTOnline : PlayerCharacter
{
	public void Init(int bugType, int bugUserId)
	{
		BugUserID = bugUserId;
		BugNameItemList names = NameBugManager.Instance.GetbugNameDesign();
		BugName = names.itemList[Random.Range(0, names.itemList.Count)].name;
		bugAIModel = BOTManager.Instance.bugMaxModel;
		InitBotCharacter(bugType);
	}
}
