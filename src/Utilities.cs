using System;

public static class Utilities
{
	// Seconds since 1 January 0001, so two dates compare as plain numbers.
	public static double TotalSeconds(DateTime time)
	{
		return time.Ticks / (double)TimeSpan.TicksPerSecond;
	}
}
