using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFT.J(metaData) is the knitting element metadata's Key, which the range attribute piece reports (FZN, FMJ) for an element of the wrong height.
	/// </summary>
	internal static class ZFT
	{
		public static FKey16 J(IKnittingElementMetaData metaData)
		{
			return metaData.Key;
		}
	}
}
