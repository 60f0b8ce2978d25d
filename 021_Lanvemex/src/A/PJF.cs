using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJF.J(values) is values.WideningIncrease. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningIncrease names.
	/// </summary>
	internal static class PJF
	{
		public static int J(IDefaultShapeLineValues values)
		{
			return values.WideningIncrease;
		}
	}
}
