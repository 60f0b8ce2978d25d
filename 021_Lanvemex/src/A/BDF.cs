using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BDF.J(values, value) sets values.RangeAttributeTableItemKey. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.RangeAttributeTableItemKey names.
	/// </summary>
	internal static class BDF
	{
		public static void J(IDefaultShapeLineValues values, Key16 value)
		{
			values.RangeAttributeTableItemKey = value;
		}
	}
}
