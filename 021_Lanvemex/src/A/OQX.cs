using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OQX.J(values) is values.WideningFillingUnionKeyOrId. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId names, and RasterizeShapeElement.WideningAndFillOptions.cs reads it from the element's defaults in the rasterizer.
	/// </summary>
	internal static class OQX
	{
		public static UnionKeyOrId J(IDefaultShapeLineValues values)
		{
			return values.WideningFillingUnionKeyOrId;
		}
	}
}
