using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RJF.J(values, value) sets values.NarrowingWidth. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingWidth names.
	/// </summary>
	internal static class RJF
	{
		public static void J(IDefaultShapeLineValues values, ushort value)
		{
			values.NarrowingWidth = value;
		}
	}
}
