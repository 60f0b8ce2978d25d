using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RKN.J(constraint) is YCV.Positions:
	/// SearchAndReplace.GetPatternElementHitPositions returns them.
	/// </summary>
	internal static class RKN
	{
		public static IList<Position<int>> J(YCV constraint)
		{
			return constraint.Positions;
		}
	}
}
