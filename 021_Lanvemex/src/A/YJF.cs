using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YJF.J(values, value) sets values.NarrowingShapeNarrowingLook. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook names.
	/// </summary>
	internal static class YJF
	{
		public static void J(IDefaultShapeLineValues values, ShapeNarrowingLook value)
		{
			values.NarrowingShapeNarrowingLook = value;
		}
	}
}
