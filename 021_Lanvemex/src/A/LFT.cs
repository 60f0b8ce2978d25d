using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LFT.J(ref key) is key.Key, the FKey16 of a key that is not an id:
	/// SourceRegionKeyAdjuster rebuilds it with the region's technology and mirror, AAV compares its
	/// Key number.
	/// </summary>
	internal static class LFT
	{
		public static FKey16 J(ref UnionKeyOrId key)
		{
			return key.Key;
		}
	}
}
