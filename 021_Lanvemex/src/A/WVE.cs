using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WVE.J(position, offset) is the position less the offset: ShapeToForm "walks the offsets from last to
	/// first, starting at the end point, to rebuild the start point of the line".
	/// </summary>
	internal static class WVE
	{
		public static Position<double> J(Position<double> position, Position<double> offset)
		{
			return new Position<double>(position.X - offset.X, position.Y - offset.Y);
		}
	}
}
