using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JLZ.J(values) is values.FadeOutWidth. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.FadeOutWidth names.
	/// </summary>
	internal static class JLZ
	{
		public static ushort J(IDefaultShapeLineValues values)
		{
			return values.FadeOutWidth;
		}
	}
}
