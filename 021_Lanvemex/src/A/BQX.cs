using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BQX.J(values) is values.NarrowingFillingUnionKeyOrId. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId names.
	/// </summary>
	internal static class BQX
	{
		public static UnionKeyOrId J(IDefaultShapeLineValues values)
		{
			return values.NarrowingFillingUnionKeyOrId;
		}
	}
}
