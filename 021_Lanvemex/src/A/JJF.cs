using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JJF.J(values, value) sets values.WideningWidth. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.WideningWidth names.
	/// </summary>
	internal static class JJF
	{
		public static void J(IDefaultShapeLineValues values, ushort value)
		{
			values.WideningWidth = value;
		}
	}
}
