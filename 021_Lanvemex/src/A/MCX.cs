using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MCX.J(ref position, x, y) sets the position to (x, y): ShapeToForm's move vector of a shape below the
	/// limits, as BBT sets an offset.
	/// </summary>
	internal static class MCX
	{
		public static void J(ref Position<int> position, int x, int y)
		{
			position = new Position<int>(x, y);
		}
	}
}
