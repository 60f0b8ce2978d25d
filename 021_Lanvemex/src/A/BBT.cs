using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BBT.J(ref position, x, y) sets the position to (x, y): FabricPieceBusiness.ImageCopy.cs
	/// puts a line's target at the point position plus the shape offset, coordinate by coordinate, and
	/// ShapeToForm.cs scales an offset's X and Y; the position comes by reference as the obfuscator passes a
	/// struct's receiver.
	/// </summary>
	internal static class BBT
	{
		public static void J(ref Position<double> position, double x, double y)
		{
			position = new Position<double>(x, y);
		}
	}
}
