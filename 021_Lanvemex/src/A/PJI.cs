using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJI.J(defaults, kind) is defaults.ContainsKind(kind): a column's
	/// control data is removed only for a kind the state holds a default of (ColumnData.Remove).
	/// </summary>
	internal static class PJI
	{
		public static bool J(IDefaultControlDataOfState defaults, ControlDataKind kind)
		{
			return defaults.ContainsKind(kind);
		}
	}
}
