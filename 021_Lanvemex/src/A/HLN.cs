using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HLN.J(row, selectionKind) is
	/// row.ClearSelectedCds(selectionKind): SearchAndReplace's Interrupt clears the search hits of each row's
	/// needles and then of its control data with it.
	/// </summary>
	internal static class HLN
	{
		public static void J(IRowData row, SelectionKind selectionKind)
		{
			row.ClearSelectedCds(selectionKind);
		}
	}
}
