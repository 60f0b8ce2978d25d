using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OMN.J(row, kind, selectionKind) is row.SelectCd(kind,
	/// selectionKind): SearchAndReplace marks the searched control data of each hit row with
	/// SelectionKind.SearchHit.
	/// </summary>
	internal static class OMN
	{
		public static void J(IRowData row, ControlDataKind kind, SelectionKind selectionKind)
		{
			row.SelectCd(kind, selectionKind);
		}
	}
}
