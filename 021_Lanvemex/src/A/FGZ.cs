using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FGZ.J(box) is the bounding box's Width, from which ShapeToForm sizes an element's thumbnail.
	/// </summary>
	internal static class FGZ
	{
		public static int J(ShapeBoundingBox box)
		{
			return box.Width;
		}
	}
}
