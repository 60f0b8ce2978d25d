using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: STT.J(keys, key) is keys.Add(key): AddShapeMarkKey adds a key that the
	/// list doesn't hold yet.
	/// </summary>
	internal static class STT
	{
		public static void J(System.Collections.Generic.List<Key16> keys, Key16 key)
		{
			keys.Add(key);
		}
	}
}
