using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LAX.J(rowRangeMarks, key) is rowRangeMarks.Add(key): SearchAndReplace fills a
	/// row range marks search constraint with the keys of its values (QIT.J).
	/// </summary>
	internal static class LAX
	{
		public static void J(IControlDataRowRangeMarksRw rowRangeMarks, Key16 key)
		{
			rowRangeMarks.Add(key);
		}
	}
}
