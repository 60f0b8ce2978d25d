using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XBG.J(source, target) is source.CopyTo(target): the shape line item
	/// copies each part it holds onto the target line's part of the same kind (UC, CopySteppingsTo,
	/// CopyAttributesTo), and the part's CopyTo takes that interface.
	/// </summary>
	internal static class XBG
	{
		public static void J(INarrowingRef source, INarrowingRef target)
		{
			source.CopyTo(target);
		}
	}
}
