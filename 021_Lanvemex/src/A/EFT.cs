using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EFT.J(element) is element.MetaData: KnittingElementRegionData casts it to the knitting
	/// element meta data class to read its colour; the other callers take a key from it (QMT).
	/// </summary>
	internal static class EFT
	{
		public static IKnittingElementMetaData J(IRegionizedKnittingElementData element)
		{
			return element.MetaData;
		}
	}
}
