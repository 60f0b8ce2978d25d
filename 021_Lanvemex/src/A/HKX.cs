using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HKX.J(options) is options.BorderElement: the knitting element or product RasterizeShapeElement.WideningAndFillOptions's border fills write, resolved through the state; PBX sets it back localized.
	/// </summary>
	internal static class HKX
	{
		public static UnionKeyOrId J(IShapeElementFillOptionsRef options)
		{
			return options.BorderElement;
		}
	}
}
