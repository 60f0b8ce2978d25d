using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PMX.J(values) is values.RangeAttributeTableItemKey. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.RangeAttributeTableItemKey names.
	/// </summary>
	internal static class PMX
	{
		public static Key16 J(IDefaultShapeLineValues values)
		{
			return values.RangeAttributeTableItemKey;
		}
	}
}
