using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YJB.J(ref enumerator) is enumerator.Current over a column's
	/// control data (ColumnData.Save).
	/// </summary>
	internal static class YJB
	{
		public static KeyValuePair<ControlDataKind, ControlDataBase> J(ref Dictionary<ControlDataKind, ControlDataBase>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
