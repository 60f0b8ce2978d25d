using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TDM.WH(metaData) is metaData.Color, the knitting element's colour
	/// from which KnittingElementRegionData derives a region's shade.
	/// </summary>
	internal static class TDM
	{
		public static DataColor WH(KnittingElementMetaData metaData)
		{
			return metaData.Color;
		}
	}
}
