using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VNN.J(column) is column.ColumnNumber: SearchAndReplace takes VNN.J(column) -
	/// 1 as the index of a marked column, column numbers counting from 1.
	/// </summary>
	internal static class VNN
	{
		public static int J(IColumnData column)
		{
			return column.ColumnNumber;
		}
	}
}
