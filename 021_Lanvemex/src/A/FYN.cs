using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FYN.J(ref size, width, height) sets the size to (width, height): ShapeToForm's thumbnail size from the
	/// single shape's or the element's width and height.
	/// </summary>
	internal static class FYN
	{
		public static void J(ref Dimension<int> size, int width, int height)
		{
			size = new Dimension<int>(width, height);
		}
	}
}
