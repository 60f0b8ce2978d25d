using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DIZ.J(options) is options.BorderWidthRight: RasterizeShapeElement.WideningAndFillOptions's border fill's width from the right edge, beside XIZ's left one.
	/// </summary>
	internal static class DIZ
	{
		public static int J(IShapeElementFillOptionsRef options)
		{
			return options.BorderWidthRight;
		}
	}
}
