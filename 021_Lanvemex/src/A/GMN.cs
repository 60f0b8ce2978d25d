using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GMN.J(row, kind) is row.GetOrDefault(kind): SearchAndReplace compares a
	/// searched control data with the row's control data of that kind, as it compares it with the
	/// pattern-wide one (UMN.J, IDefaultControlDataOfState.Get) in the complete working area.
	/// </summary>
	internal static class GMN
	{
		public static IControlDataBase J(IRowData row, ControlDataKind kind)
		{
			return row.GetOrDefault(kind);
		}
	}
}
