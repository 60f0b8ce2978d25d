using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NBG.J(line) and NBG.WH(line) are line.Narrowing: UC hands the source's
	/// narrowing to the target's (XBG.J(cel, NBG.J(target))) and CopySteppingsTo reads its own narrowing's
	/// width with NBG.WH(this).
	/// </summary>
	internal static class NBG
	{
		public static INarrowingRef J(UYD line)
		{
			return line.Narrowing;
		}

		public static INarrowingRef WH(UYD line)
		{
			return line.Narrowing;
		}
	}
}
