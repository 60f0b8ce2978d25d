using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YBX.J(values, value) sets values.NarrowingFillingUnionKeyOrId. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId names.
	/// </summary>
	internal static class YBX
	{
		public static void J(IDefaultShapeLineValues values, UnionKeyOrId value)
		{
			values.NarrowingFillingUnionKeyOrId = value;
		}
	}
}
