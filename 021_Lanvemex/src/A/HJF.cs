using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HJF.J(values) is values.BindingOffFromStepWidth. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.BindingOffFromStepWidth names.
	/// </summary>
	internal static class HJF
	{
		public static ushort J(IDefaultShapeLineValues values)
		{
			return values.BindingOffFromStepWidth;
		}
	}
}
