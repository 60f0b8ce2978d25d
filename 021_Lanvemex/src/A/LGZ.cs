using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LGZ.J() is new ShapeBoundingBox(): RasterizeSingleShape.GetBoundingBox starts from an empty box and adds its elements' boxes.
	/// </summary>
	internal static class LGZ
	{
		public static ShapeBoundingBox J()
		{
			return new ShapeBoundingBox();
		}
	}
}
