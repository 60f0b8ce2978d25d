using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FLN.J(constraint) is DCV.Positions: SearchAndReplace counts the knitting
	/// element hits over the positions where the element was found.
	/// </summary>
	internal static class FLN
	{
		public static List<Position<int>> J(DCV constraint)
		{
			return constraint.Positions;
		}
	}
}
