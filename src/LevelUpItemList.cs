/// <summary>
/// The in-match level-up table (levels 0 to 50) that PlayerManager and BOTManager hold: the rows
/// of BugLevelUpItemList.
/// </summary>
public class LevelUpItemList : BugLevelUpItemList
{
}
