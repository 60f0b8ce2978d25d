using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZZ.J(anchor, key) sets anchor.LineKeyElement: SingleShapeBusiness.cs gives the
	/// copied element's anchor the key of the element's own first line, beside the base line's (PZZ).
	/// </summary>
	internal static class JZZ
	{
		public static void J(IShapeElementAnchorRef anchor, UnionKeyOrId key)
		{
			anchor.LineKeyElement = key;
		}
	}
}
