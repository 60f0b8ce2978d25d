using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PIZ.J(widening) is widening.ShapeOverlapWidthWidening: RasterizeShapeElement.WideningAndFillOptions turns it into the line's shape flags through AIZ/CIZ and ZPX.
	/// </summary>
	internal static class PIZ
	{
		public static ShapeOverlapWidthWidening? J(IWideningRef widening)
		{
			return widening.ShapeOverlapWidthWidening;
		}
	}
}
