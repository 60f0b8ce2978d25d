using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BLZ.J(values) is values.WideningWidth. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningWidth names, and RasterizeShapeElement.WideningAndFillOptions.cs reads it from the element's defaults in the rasterizer.
	/// </summary>
	internal static class BLZ
	{
		public static ushort J(IDefaultShapeLineValues values)
		{
			return values.WideningWidth;
		}
	}
}
