using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XIZ.J(options) is options.BorderWidthLeft: RasterizeShapeElement.WideningAndFillOptions's border fill fills from the entry column rightward by this width (DIZ the right one, both scaled alike).
	/// </summary>
	internal static class XIZ
	{
		public static int J(IShapeElementFillOptionsRef options)
		{
			return options.BorderWidthLeft;
		}
	}
}
