using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KMN.J(row, kind) is row.IsDefault(kind): SearchAndReplace compares a searched
	/// control data with the row's one (GMN.J) by reference only where the row serves the kind from
	/// the shared default, the one bool a row answers for a control data kind.
	/// </summary>
	internal static class KMN
	{
		public static bool J(IRowData row, ControlDataKind kind)
		{
			return row.IsDefault(kind);
		}
	}
}
