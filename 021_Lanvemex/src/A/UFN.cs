using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UFN.J(row, kind) is row.Remove(kind): for a row-UID control
	/// constraint SearchAndReplace takes that control data off the replacement row instead of setting it.
	/// </summary>
	internal static class UFN
	{
		public static void J(IRowData row, ControlDataKind kind)
		{
			row.Remove(kind);
		}
	}
}
