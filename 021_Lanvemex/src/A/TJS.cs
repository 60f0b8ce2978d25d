using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TJS.J(ranges, range) is ranges.Add(range): the passes of
	/// SingleShapeBusiness.KnittingRangePass.cs add a closed segment to their list.
	/// </summary>
	internal static class TJS
	{
		public static void J(List<TRV> ranges, TRV range)
		{
			ranges.Add(range);
		}
	}
}
