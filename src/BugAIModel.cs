/// <summary>
/// A BugAI row parsed to numbers (PlayerManager and BOTManager build the strongest and weakest
/// ones). NomalFoodArea and DodgePersent are whole numbers; DodgePersent is a percentage 0-100.
/// </summary>
public class BugAIModel
{
	public float SearchArea;
	public int NomalFoodArea;
	public float BugArea;
	public float numberFoodBug;
	public float Accuracy;
	public int DodgePersent;
	public float DodgeArea;
	public float AvoidArea;
	public float FoodMultiply;
	public float ExpDefault;
}
