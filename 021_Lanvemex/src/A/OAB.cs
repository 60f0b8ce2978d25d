using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OAB.J(row, kind) is row.GetOrDefault(kind). The state data's
	/// racking queries (StateDataBase.RedoAndClosures.cs) read a row's racking value of the kind, as the core piece's
	/// GetMaxRackingRear reads it through GetOrDefault.
	/// </summary>
	internal static class OAB
	{
		public static IControlDataBase J(ISimpleRowData row, ControlDataKind kind)
		{
			return row.GetOrDefault(kind);
		}
	}
}
