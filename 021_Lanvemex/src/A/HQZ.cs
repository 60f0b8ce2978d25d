using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HQZ.J(values) is values.NarrowingShapeNarrowingLook. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook names.
	/// </summary>
	internal static class HQZ
	{
		public static ShapeNarrowingLook J(IDefaultShapeLineValues values)
		{
			return values.NarrowingShapeNarrowingLook;
		}
	}
}
