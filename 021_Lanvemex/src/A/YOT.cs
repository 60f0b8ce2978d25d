using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YOT.J(column) is column.IsSelected: SearchAndReplace keeps the columns for
	/// which it holds as the marked needle columns of the selection.
	/// </summary>
	internal static class YOT
	{
		public static bool J(IColumnData column)
		{
			return column.IsSelected;
		}
	}
}
