using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JIZ.J(options) is options.BorderHeightBottom: RasterizeShapeElement.WideningAndFillOptions fills that many rows from a bottom edge, beside YIZ's top one.
	/// </summary>
	internal static class JIZ
	{
		public static int J(IShapeElementFillOptionsRef options)
		{
			return options.BorderHeightBottom;
		}
	}
}
