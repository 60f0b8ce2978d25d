using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WJF.J(values, value) sets values.BindingOffFromStepWidth. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.BindingOffFromStepWidth names.
	/// </summary>
	internal static class WJF
	{
		public static void J(IDefaultShapeLineValues values, ushort value)
		{
			values.BindingOffFromStepWidth = value;
		}
	}
}
