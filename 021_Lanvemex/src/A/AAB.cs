using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AAB.J(row, kind, value) is row.Set(kind, value). The state
	/// data's redo of a row's changed control data (StateDataBase.RedoAndClosures.cs) puts the recorded control data of
	/// the kind back into the row.
	/// </summary>
	internal static class AAB
	{
		public static void J(IRowData row, ControlDataKind kind, IControlDataBaseRw value)
		{
			row.Set(kind, value);
		}
	}
}
