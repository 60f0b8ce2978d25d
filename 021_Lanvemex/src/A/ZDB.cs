using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZDB.J(kinds, kind) is kinds.Add(kind): the pending change message
	/// lists a changed control data kind (ColumnData.Remove).
	/// </summary>
	internal static class ZDB
	{
		public static bool J(HashSet<ControlDataKind> kinds, ControlDataKind kind)
		{
			return kinds.Add(kind);
		}
	}
}
