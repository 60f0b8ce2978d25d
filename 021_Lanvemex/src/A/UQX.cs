using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UQX.J(values) is values.MultiStepNarrowingFillingUnionKeyOrId. GradingPropertiesBusiness.cs copies the grading default
	/// of that name to each shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId names.
	/// </summary>
	internal static class UQX
	{
		public static UnionKeyOrId J(IDefaultShapeLineValues values)
		{
			return values.MultiStepNarrowingFillingUnionKeyOrId;
		}
	}
}
