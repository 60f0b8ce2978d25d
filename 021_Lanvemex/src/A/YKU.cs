using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YKU.J(items) is items.Count: the second stitch length table
	/// (StitchLengthSecondTable) takes the highest sort index of a type only where it holds items of it.
	/// </summary>
	internal static class YKU
	{
		public static int J(List<ITableItemRefStitchLengthSecond> items)
		{
			return items.Count;
		}
	}
}
