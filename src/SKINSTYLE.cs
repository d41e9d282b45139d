namespace Instant
{
	/// <summary>
	/// A skin's tier, the same number as its bugRare: 0 common to 4 legendary.
	/// </summary>
	public enum SKINSTYLE
	{
		COMMON,
		UNCOMMON,
		RARE,
		EPIC,
		LEGENDARY
	}
}
