using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZZ.J(anchor, key) sets anchor.LineKeyBase: SingleShapeBusiness.cs gives the
	/// copied element's anchor the key of the source element's line it docks to, and the element's own
	/// first line key through JZZ (LineKeyElement).
	/// </summary>
	internal static class PZZ
	{
		public static void J(IShapeElementAnchorRef anchor, UnionKeyOrId key)
		{
			anchor.LineKeyBase = key;
		}
	}
}
