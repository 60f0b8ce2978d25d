using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YWE.J(shape) is shape.Width: the thumbnail size of ShapeToForm's rasterized lines.
	/// </summary>
	internal static class YWE
	{
		public static int J(ISingleShape shape)
		{
			return shape.Width;
		}
	}
}
