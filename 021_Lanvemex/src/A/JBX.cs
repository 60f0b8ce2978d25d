using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JBX.J(values, value) sets values.WideningFillingUnionKeyOrId. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId names, and RasterizeShapeElement.WideningAndFillOptions.cs sets it on the element's defaults in the rasterizer.
	/// </summary>
	internal static class JBX
	{
		public static void J(IDefaultShapeLineValues values, UnionKeyOrId value)
		{
			values.WideningFillingUnionKeyOrId = value;
		}
	}
}
