using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SDB.J(rowNumber) is rowNumber.Number, a column's number
	/// (ColumnData.ColumnNumber).
	/// </summary>
	internal static class SDB
	{
		public static int J(IControlDataRowNumber rowNumber)
		{
			return rowNumber.Number;
		}
	}
}
