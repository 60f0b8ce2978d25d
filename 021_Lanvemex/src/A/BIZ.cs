using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIZ.J(values) is values.NarrowingWidth. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingWidth names.
	/// </summary>
	internal static class BIZ
	{
		public static ushort J(IDefaultShapeLineValues values)
		{
			return values.NarrowingWidth;
		}
	}
}
