using UnityEngine;

public static class PineUtil
{
	// White with no alpha: fading from it to Color.white only changes the alpha.
	public static readonly Color COLOR_ZERO_ALPHA = new Color(1f, 1f, 1f, 0f);
}
