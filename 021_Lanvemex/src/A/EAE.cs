using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EAE.J(shape) is shape.Height: the thumbnail size of ShapeToForm's rasterized lines.
	/// </summary>
	internal static class EAE
	{
		public static int J(ISingleShape shape)
		{
			return shape.Height;
		}
	}
}
