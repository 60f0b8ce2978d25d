using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QDB.J(items) is items.Keys, the kinds a column uses
	/// (ColumnData.UsedControlData).
	/// </summary>
	internal static class QDB
	{
		public static IEnumerable<ControlDataKind> J(Dictionary<ControlDataKind, ControlDataBase> items)
		{
			return items.Keys;
		}
	}
}
