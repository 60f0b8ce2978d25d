using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EME.J(values) is values.RibType. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.RibType names (there it goes to each shape line's curve parameter).
	/// </summary>
	internal static class EME
	{
		public static RibType J(IDefaultShapeLineValues values)
		{
			return values.RibType;
		}
	}
}
