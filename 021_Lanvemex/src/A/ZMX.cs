using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZMX.J(widening) is widening.FillingUnionKeyOrId: the widening's one nullable element id, RasterizeShapeElement.WideningAndFillOptions's widening element candidate.
	/// </summary>
	internal static class ZMX
	{
		public static UnionKeyOrId? J(IWideningRef widening)
		{
			return widening.FillingUnionKeyOrId;
		}
	}
}
