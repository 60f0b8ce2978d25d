using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QMT.J(metaData) is metaData.Key. RasterizeShapeElement.WideningAndFillOptions.cs takes a knitting
	/// element's key (FKey16) from its metadata (EFT) with it, SearchAndReplace.cs a form module's key; the
	/// metadata's one FKey16.
	/// </summary>
	internal static class QMT
	{
		public static FKey16 J(IKnittingElementMetaData metaData)
		{
			return metaData.Key;
		}
	}
}
