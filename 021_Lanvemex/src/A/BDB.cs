using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BDB.J(rowNumber, value) sets rowNumber.IsSelected:
	/// ColumnData.IsSelected writes the selection into the column's row number control data.
	/// </summary>
	internal static class BDB
	{
		public static void J(IControlDataRowNumberRw rowNumber, bool value)
		{
			rowNumber.IsSelected = value;
		}
	}
}
