using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SGZ.J(box, other) is box.Include(other): RasterizeSingleShape.GetBoundingBox merges
	/// each element's box into the running one (LGZ, new ShapeBoundingBox()).
	/// </summary>
	internal static class SGZ
	{
		public static void J(ShapeBoundingBox box, ShapeBoundingBox other)
		{
			box.Include(other);
		}
	}
}
