using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YIZ.J(options) is options.BorderHeightTop: RasterizeShapeElement.WideningAndFillOptions fills that many rows from a top edge (a cell whose row above is outside), its comments say.
	/// </summary>
	internal static class YIZ
	{
		public static int J(IShapeElementFillOptionsRef options)
		{
			return options.BorderHeightTop;
		}
	}
}
