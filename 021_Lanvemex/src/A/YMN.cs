using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YMN.J(constraint, value) sets YCV.Positions: SearchAndReplace stores the
	/// positions where the pattern element was found; the comment beside it says
	/// GetPatternElementHitPositions and the hit count read them from there.
	/// </summary>
	internal static class YMN
	{
		public static void J(YCV constraint, IList<Position<int>> value)
		{
			constraint.Positions = value;
		}
	}
}
