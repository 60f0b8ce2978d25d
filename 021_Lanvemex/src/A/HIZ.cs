using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HIZ.J(values) is values.WideningShapeOverlapWidthWidening. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening names, and RasterizeShapeElement.WideningAndFillOptions.cs reads it from the element's defaults in the rasterizer.
	/// </summary>
	internal static class HIZ
	{
		public static ShapeOverlapWidthWidening J(IDefaultShapeLineValues values)
		{
			return values.WideningShapeOverlapWidthWidening;
		}
	}
}
