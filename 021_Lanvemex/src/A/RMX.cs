using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RMX.J(widening) is widening.FillingUnionKeyOrId: the multi-step widening's one nullable element id, RasterizeShapeElement.WideningAndFillOptions's candidate as ZMX's is for a widening.
	/// </summary>
	internal static class RMX
	{
		public static UnionKeyOrId? J(IMultiStepWideningRef widening)
		{
			return widening.FillingUnionKeyOrId;
		}
	}
}
