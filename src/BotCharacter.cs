/*
 * Passes one bot's setup and movement to one of two components on the same object: bug types under
 * 99 go to BOTKiller, and 99 or more go to BOTOnline. Init must run first, because it fetches that
 * component and copies its bugID into BugUserID. FixedUpdateObject then moves the bot with the
 * visibility flag set to true.
 */
using UnityEngine;

public class BotCharacter : BrineZoObject
{
    public static BotCharacter Instance;
    public int BugType;
    public int BugUserID;
    private BOTKiller botKiller;
    private BOTOnline botOnline;
    private bool _isMainSeeYou = false;
    private float _timeUpdate = 10.0f;
    private float offSetMain = 50.0f;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton<BotCharacter>(ref Instance);
    }
    public void Init(int bugType, int bugOnlineId = -1)
    {
        BugType = bugType;
        if (bugType < 99)
        {
            botKiller = transform.GetComponent<BOTKiller>();
            botKiller.Init(bugType, -1);
            BugUserID = botKiller.bugPositonModel.bugID;
        }
        else
        {
            botOnline = transform.GetComponent<BOTOnline>();
            botOnline.Init(BugType, bugOnlineId);
            BugUserID = botOnline.bugPositonModel.bugID;
        }
    }
    public void FixedUpdateObject()
    {
        _isMainSeeYou = true;
        BugMoveAction();
    }
    public void BugMoveAction()
    {
        if (BugType < 99)
        {
            botKiller.MoveAction(_isMainSeeYou);
        }
        else
        {
            botOnline.MoveAction(_isMainSeeYou);
        }
    }
    /// <summary>
    /// Returns null for a bot whose type is 99 or more, because only the other branch of Init sets
    /// botKiller.
    /// </summary>
    public BOTKiller getKiller()
    {
        return botKiller;
    }
}
