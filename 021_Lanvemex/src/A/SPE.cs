using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SPE.J(keys) is keys.ToArray(): the shape line item hands its key list
	/// out as an array ("callers work with an array while the field stays a List").
	/// </summary>
	internal static class SPE
	{
		public static Key16[] J(System.Collections.Generic.List<Key16> keys)
		{
			return keys.ToArray();
		}
	}
}
