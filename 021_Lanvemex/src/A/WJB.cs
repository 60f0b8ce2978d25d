using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WJB.J(rowNumber) is rowNumber.GetWriteable()
	/// (ColumnData.IsSelected, the state's row renumbering).
	/// </summary>
	internal static class WJB
	{
		public static IControlDataRowNumberRw J(IControlDataRowNumber rowNumber)
		{
			return rowNumber.GetWriteable();
		}
	}
}
