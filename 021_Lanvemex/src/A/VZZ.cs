using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZZ.J(anchor) is anchor.LineKeyElement, the anchor's line of the element
	/// (A/ShapeLines.Closures.cs), beside YZZ's base line.
	/// </summary>
	internal static class VZZ
	{
		public static UnionKeyOrId J(IShapeElementAnchorRef anchor)
		{
			return anchor.LineKeyElement;
		}
	}
}
