/// <summary>
/// BugDefaultItemList's row parsed to numbers by PlayerController.InitDesign.
/// </summary>
public class BugDefaultModel
{
	public float Scale;
	public float Speed;
	public float Camera;
	public float JumpSpeedMultiply;
	public float JumpSpeed;
	public float BuffSpeed;
	public float TimeStartBuff;
	public float TimeEndBuff;
	public int DieFood;
	public float TimeJumpUp;
	public float TimeJumpDown;
	public float JumpHight;
}
