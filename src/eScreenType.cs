/// <summary>
/// Screen kinds in the order GameObjectHelper.DetectScreen numbers them: 0 any other size,
/// 1 2960x1440, 2 2436x1125.
/// </summary>
public enum eScreenType
{
	Other,
	Small,
	Big
}
