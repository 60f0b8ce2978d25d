using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QNF.J(entry, key) sets data.FirstReferenceNameId: the template 73,
	/// the readable copy of the pooled template 77, gives the same keys to FirstReferenceNameId.
	/// </summary>
	internal static class QNF
	{
		public static void J(IConcreteDimensioningData data, Key16 key)
		{
			data.FirstReferenceNameId = key;
		}
	}
}
