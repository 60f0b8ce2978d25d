using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TIZ.J(options) is options.BorderColorKey: RasterizeShapeElement.WideningAndFillOptions's border fills (sized by the border widths and heights) take it as the colour they write.
	/// </summary>
	internal static class TIZ
	{
		public static Key16 J(IShapeElementFillOptionsRef options)
		{
			return options.BorderColorKey;
		}
	}
}
