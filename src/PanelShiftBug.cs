/// <summary>
/// The bug shift (breed) panel's picks: the skin ids on its left and right slots, 0 when none is
/// picked. PanelButton.UpdateSkin clears both when a picked skin is used up.
/// </summary>
public class PanelShiftBug : BrineZoObject
{
	public static PanelShiftBug Instance;

	public int curruntLeftId;
	public int curruntRightId;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}
}
