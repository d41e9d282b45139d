/// <summary>
/// Row of BreedItemList; the sheet's columns are read by no code, so the row holds none.
/// </summary>
[System.Serializable()]
public class Breed
{
}
