using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OUK.J(items, kind) is items.ContainsKey(kind): whether a column
	/// holds its own control data of the kind.
	/// </summary>
	internal static class OUK
	{
		public static bool J(Dictionary<ControlDataKind, ControlDataBase> items, ControlDataKind kind)
		{
			return items.ContainsKey(kind);
		}
	}
}
