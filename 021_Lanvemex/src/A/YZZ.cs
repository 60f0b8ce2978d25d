using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YZZ.J(anchor) is anchor.LineKeyBase: the shape lines business (A/ShapeLines.Closures.cs)
	/// compares a line key with the key of the element's anchor's base line (YZZ) and of its element line
	/// (VZZ).
	/// </summary>
	internal static class YZZ
	{
		public static UnionKeyOrId J(IShapeElementAnchorRef anchor)
		{
			return anchor.LineKeyBase;
		}
	}
}
