using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VJF.J(values, value) sets values.NarrowingIncrease. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingIncrease names.
	/// </summary>
	internal static class VJF
	{
		public static void J(IDefaultShapeLineValues values, int value)
		{
			values.NarrowingIncrease = value;
		}
	}
}
