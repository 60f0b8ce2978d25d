using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DJF.J(values) is values.NarrowingIncrease. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingIncrease names.
	/// </summary>
	internal static class DJF
	{
		public static int J(IDefaultShapeLineValues values)
		{
			return values.NarrowingIncrease;
		}
	}
}
