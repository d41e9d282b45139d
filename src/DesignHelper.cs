using System.Globalization;

public static class DesignHelper
{
	/// <summary>
	/// Design sheet cells are text and whole-number columns may come as "10.0", so the cell is read
	/// as a number and its fraction dropped: "10.0" gives 10, "95" gives 95.
	/// </summary>
	public static int ExcelToInt(string value)
	{
		return (int)double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
