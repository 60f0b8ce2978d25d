using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RUT.J(ref key) is key.IsId. SourceRegionKeyAdjuster rebuilds an
	/// id key from its Guid (QFT.J) and a plain key from its FKey16 (LFT.J); the shape rasterizer
	/// looks an element up by its Guid when the key is an id.
	/// </summary>
	internal static class RUT
	{
		public static bool J(ref UnionKeyOrId key)
		{
			return key.IsId;
		}
	}
}
