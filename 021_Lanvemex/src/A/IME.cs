using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IME.J(values, value) sets values.FadeOutWidth. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.FadeOutWidth names.
	/// </summary>
	internal static class IME
	{
		public static void J(IDefaultShapeLineValues values, ushort value)
		{
			values.FadeOutWidth = value;
		}
	}
}
