using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ULN.J(constraint, value) sets VCV.MatchingRows: SearchAndReplace stores the
	/// rows found holding the control data.
	/// </summary>
	internal static class ULN
	{
		public static void J(VCV constraint, List<IRowData> value)
		{
			constraint.MatchingRows = value;
		}
	}
}
