using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JJB.J(ref entry) is entry.Key, whose name ColumnData.Save gives
	/// the control data's node.
	/// </summary>
	internal static class JJB
	{
		public static ControlDataKind J(ref KeyValuePair<ControlDataKind, ControlDataBase> entry)
		{
			return entry.Key;
		}
	}
}
