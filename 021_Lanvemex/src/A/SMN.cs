using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SMN.J(constraint) is VCV.MatchingRows: SearchAndReplace keeps a row only
	/// where every control data constraint found it (FMN.J).
	/// </summary>
	internal static class SMN
	{
		public static List<IRowData> J(VCV constraint)
		{
			return constraint.MatchingRows;
		}
	}
}
