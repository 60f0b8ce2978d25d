using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TBX.J(values, value) sets values.MultiStepNarrowingFillingUnionKeyOrId. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId names.
	/// </summary>
	internal static class TBX
	{
		public static void J(IDefaultShapeLineValues values, UnionKeyOrId value)
		{
			values.MultiStepNarrowingFillingUnionKeyOrId = value;
		}
	}
}
