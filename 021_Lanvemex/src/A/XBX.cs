using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XBX.J(values, value) sets values.FadeOutFillingUnionKeyOrId. GradingPropertiesBusiness.cs sets it on each
	/// shape element's values in the case of UpdateDefaultShapeLineData that
	/// DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId names.
	/// </summary>
	internal static class XBX
	{
		public static void J(IDefaultShapeLineValues values, UnionKeyOrId value)
		{
			values.FadeOutFillingUnionKeyOrId = value;
		}
	}
}
