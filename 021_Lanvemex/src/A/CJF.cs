using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CJF.J(values, value) sets values.WideningIncrease. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningIncrease names.
	/// </summary>
	internal static class CJF
	{
		public static void J(IDefaultShapeLineValues values, int value)
		{
			values.WideningIncrease = value;
		}
	}
}
