using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EBK.J(ref entry) is entry.Value, the control data that
	/// ColumnData.Save saves.
	/// </summary>
	internal static class EBK
	{
		public static ControlDataBase J(ref KeyValuePair<ControlDataKind, ControlDataBase> entry)
		{
			return entry.Value;
		}
	}
}
