using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GDB.J(column) is column.UsedControlData, the kinds
	/// ColumnData.CopyTo copies.
	/// </summary>
	internal static class GDB
	{
		public static ControlDataKind[] J(IColumnData column)
		{
			return column.UsedControlData;
		}
	}
}
