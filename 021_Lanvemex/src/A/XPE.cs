using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XPE.J(information, value) is information.SteppingsInStitches = value: ShapeToForm sets a reference line's positions (in stitches, the one Position<int>[] it holds).
	/// </summary>
	internal static class XPE
	{
		public static void J(IRasterizeInformation information, Position<int>[] value)
		{
			information.SteppingsInStitches = value;
		}
	}
}
