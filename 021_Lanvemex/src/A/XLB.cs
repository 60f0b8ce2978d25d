using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XLB.J(row, kind, selection) is row.DeselectCd(kind,
	/// selection). The state data's redo (StateDataBase.RedoAndClosures.cs) calls it for TransactionModification.Deselect.
	/// </summary>
	internal static class XLB
	{
		public static void J(IRowData row, ControlDataKind kind, SelectionKind selectionKind)
		{
			row.DeselectCd(kind, selectionKind);
		}
	}
}
