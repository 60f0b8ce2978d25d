using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZGZ.J(line) is line.StartPoint, the position of a rasterizer line
	/// (FVV): RasterizeSingleShape.PlaceMarks places each mark at the anchor line's position plus the mark's offset.
	/// </summary>
	internal static class ZGZ
	{
		public static Position<int> J(FVV line)
		{
			return line.StartPoint;
		}
	}
}
