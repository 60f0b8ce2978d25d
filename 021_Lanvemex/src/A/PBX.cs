using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PBX.J(options, id) sets options.BorderElement: RasterizeShapeElement.WideningAndFillOptions writes back the border element (HKX) as the localized key of the element it resolved.
	/// </summary>
	internal static class PBX
	{
		public static void J(IShapeElementFillOptionsRef options, UnionKeyOrId id)
		{
			options.BorderElement = id;
		}
	}
}
