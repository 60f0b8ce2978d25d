using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LOG.J(item, value) and LOG.WH(item, value) are
	/// item.LineHandKnittingYInCourses = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineHandKnittingYInCourses step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with LOG.WH.
	/// </summary>
	internal static class LOG
	{
		public static void J(UYD item, double value)
		{
			item.LineHandKnittingYInCourses = value;
		}

		public static void WH(UYD item, double value)
		{
			item.LineHandKnittingYInCourses = value;
		}
	}
}
