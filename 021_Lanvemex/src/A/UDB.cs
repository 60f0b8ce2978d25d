using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UDB.J(rowNumber) is rowNumber.IsSelected (ColumnData.IsSelected).
	/// </summary>
	internal static class UDB
	{
		public static bool J(IControlDataRowNumber rowNumber)
		{
			return rowNumber.IsSelected;
		}
	}
}
