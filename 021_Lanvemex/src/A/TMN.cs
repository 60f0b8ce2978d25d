using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TMN.J(positions) is positions.Count: SearchAndReplace stores it as the
	/// pattern element's hit count (RMN.J) beside the positions (YMN.J).
	/// </summary>
	internal static class TMN
	{
		public static int J(List<Position<int>> positions)
		{
			return positions.Count;
		}
	}
}
