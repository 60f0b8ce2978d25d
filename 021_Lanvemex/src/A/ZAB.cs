using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZAB.J(region, colour) sets region.Color: KnittingElementRegionData's Process hands it the
	/// task's new colour on a redo (Set) and the old one on an undo.
	/// </summary>
	internal static class ZAB
	{
		public static void J(IKnittingElementRegionData region, DataColor colour)
		{
			region.Color = colour;
		}
	}
}
