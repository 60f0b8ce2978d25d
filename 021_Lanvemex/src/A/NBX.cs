using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NBX.J(values, value) sets values.BindOffKnittingElement. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.BindOffKnittingElement names.
	/// </summary>
	internal static class NBX
	{
		public static void J(IDefaultShapeLineValues values, UnionKeyOrId value)
		{
			values.BindOffKnittingElement = value;
		}
	}
}
