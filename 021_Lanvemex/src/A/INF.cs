using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: INF.J(entry, key) sets data.SecondReferenceNameId: the template
	/// 73, the readable copy of the pooled template 77, gives the same keys to SecondReferenceNameId.
	/// </summary>
	internal static class INF
	{
		public static void J(IConcreteDimensioningData data, Key16 key)
		{
			data.SecondReferenceNameId = key;
		}
	}
}
