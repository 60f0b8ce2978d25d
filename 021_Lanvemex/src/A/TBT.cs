using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TBT.J(values) is Enumerable.Max(values): A's knitting range pass
	/// takes the highest Y of the lines as maxY, and SingleShapeBusiness.DirectionAndLineErrors.cs the start height from line heights with
	/// zero entries appended so the sequence is never empty.
	/// </summary>
	internal static class TBT
	{
		public static double J(IEnumerable<double> values)
		{
			return values.Max();
		}
	}
}
