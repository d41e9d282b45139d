/*
 * Defines two data holders with preset defaults. DtoGameScore carries a single score that is 10
 * unless a value is passed in. DtoGameSessionUser carries one player's session snapshot: ids,
 * position, jump target, experience, death flag, host flag, skin and flag ids, and several string
 * fields.
 */
using Facebook.Unity;
using LitJson;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Score Model
/// </summary>
public class DtoGameScore
{
    /// <summary>
    /// Score Model
    /// </summary>
    public DtoGameScore()
    {
        // A score built without an argument starts at 10, not 0.
        ScoreValue = 10;
    }

    /// <summary>
    /// Score Model
    /// </summary>
    /// <param name="scoreValue"></param>
    public DtoGameScore(int scoreValue)
    {
        ScoreValue = scoreValue;
    }


    public int ScoreValue { get; set; }
}

/// <summary>
/// Game Session User
/// </summary>
public class DtoGameSessionUser
{
    /// <summary>
    /// Game Session User
    /// </summary>
    public DtoGameSessionUser()
    {
        // Ids start at -1 to mark them unassigned. String fields start empty rather than null.
        UserId = -1;
        RoomId = -1;
        UserName = string.Empty;
        LastTimeChanged = 0;
        TimeStamp = 0;
        PosX = 0;
        PosY = 0;
        IsJumped = false;
        PosJumpX = 0;
        PosJumpY = 0;
        BugExp = 0;
        YouDie = false;
        InfoBOTRef = string.Empty;
        ImHost = false;
        BugSkinId = 0;
        ListBotRefArea = string.Empty;
        TimeOfRoom = 0;
        // LocalUserId defaults to 50, unlike the other numeric fields, which default to 0 or -1.
        LocalUserId = 50;
        BugSkinType = 0;
        BugFlagId = 0;
        ListUserIdKilled = string.Empty;
    }

    public int UserId { get; set; }
    public int RoomId { get; set; }
    public string UserName { get; set; }
    public double LastTimeChanged { get; set; }
    public double TimeStamp { get; set; }
    public float PosX { get; set; }
    public float PosY { get; set; }
    public bool IsJumped { get; set; }
    public float PosJumpX { get; set; }
    public float PosJumpY { get; set; }
    public float BugExp { get; set; }
    public bool YouDie { get; set; }
    public string InfoBOTRef { get; set; }
    public bool ImHost { get; set; }
    public int BugSkinId { get; set; }
    public int BugSkinType { get; set; }
    public string ListBotRefArea { get; set; }
    public float TimeOfRoom { get; set; }
    public int LocalUserId { get; set; }
    public int BugFlagId { get; set; }
    public string ListUserIdKilled { get; set; }
}
