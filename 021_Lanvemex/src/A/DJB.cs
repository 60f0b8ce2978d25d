using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DJB.J(ref enumerator) is enumerator.MoveNext() over a column's
	/// control data (ColumnData.Save).
	/// </summary>
	internal static class DJB
	{
		public static bool J(ref Dictionary<ControlDataKind, ControlDataBase>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
