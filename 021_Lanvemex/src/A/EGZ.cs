using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EGZ.J(box) is the bounding box's Height, from which ShapeToForm sizes an element's thumbnail.
	/// </summary>
	internal static class EGZ
	{
		public static int J(ShapeBoundingBox box)
		{
			return box.Height;
		}
	}
}
