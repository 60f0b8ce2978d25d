using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NEI.Average(lengths) is Enumerable.Average: the catch fixer's
	/// margin (SingleShapeBusiness's SetMargeAutoStitch) averages its shape lines' lengths with it, a 0 added so that
	/// the sequence is never empty.
	/// </summary>
	internal static class NEI
	{
		public static double Average(IEnumerable<double> values)
		{
			return Enumerable.Average(values);
		}
	}
}
