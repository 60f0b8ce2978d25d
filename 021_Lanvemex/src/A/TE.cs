using System.Collections.Generic;
using System.Linq;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TE.average(lengths) is Enumerable.Average: the catch fixer's
	/// margin (SingleShapeBusiness's SetMargeAutoStitch) takes it over the same lengths as NEI.Average beside it.
	/// </summary>
	internal static class TE
	{
		public static double average(IEnumerable<double> values)
		{
			return Enumerable.Average(values);
		}
	}
}
