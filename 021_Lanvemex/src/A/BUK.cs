using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BUK.J(items, kind) is items.Remove(kind): a column drops its own
	/// control data of the kind (ColumnData.Remove).
	/// </summary>
	internal static class BUK
	{
		public static bool J(Dictionary<ControlDataKind, ControlDataBase> items, ControlDataKind kind)
		{
			return items.Remove(kind);
		}
	}
}
