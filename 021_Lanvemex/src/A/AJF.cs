using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AJF.J(values, value) sets values.WideningShapeOverlapWidthWidening. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening names.
	/// </summary>
	internal static class AJF
	{
		public static void J(IDefaultShapeLineValues values, ShapeOverlapWidthWidening value)
		{
			values.WideningShapeOverlapWidthWidening = value;
		}
	}
}
