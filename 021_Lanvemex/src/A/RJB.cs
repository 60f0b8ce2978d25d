using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RJB.J(items) is items.GetEnumerator() (ColumnData.Save).
	/// </summary>
	internal static class RJB
	{
		public static Dictionary<ControlDataKind, ControlDataBase>.Enumerator J(Dictionary<ControlDataKind, ControlDataBase> items)
		{
			return items.GetEnumerator();
		}
	}
}
