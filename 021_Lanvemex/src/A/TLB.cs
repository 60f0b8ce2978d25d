using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TLB.J(row, kind, selection) is row.SelectCd(kind, selection).
	/// The state data's redo (StateDataBase.RedoAndClosures.cs) calls it for TransactionModification.Select.
	/// </summary>
	internal static class TLB
	{
		public static void J(IRowData row, ControlDataKind kind, SelectionKind selectionKind)
		{
			row.SelectCd(kind, selectionKind);
		}
	}
}
