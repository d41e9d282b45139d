using System;

/// <summary>
/// A cell of the discovered screen's gift grid: its row and column.
/// </summary>
[Serializable]
public class MatrixModel
{
	public int row;
	public int column;

	public MatrixModel(int row, int column)
	{
		this.row = row;
		this.column = column;
	}
}
