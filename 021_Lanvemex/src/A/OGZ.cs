using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OGZ.J(line) is the line's EndPosition: ShapeToForm's UpdateShapeLineReferences puts the hook at a line's end (its start is ZGZ).
	/// </summary>
	internal static class OGZ
	{
		public static Position<int> J(FVV line)
		{
			return line.EndPosition;
		}
	}
}
