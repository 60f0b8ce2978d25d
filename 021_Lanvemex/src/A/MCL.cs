using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MCL.J(grading) is grading.TableFormula: the template 73, the
	/// readable copy of the pooled template 77, reads the formula table at the same step.
	/// </summary>
	internal static class MCL
	{
		public static ITableRefFormula J(IGradingData grading)
		{
			return grading.TableFormula;
		}
	}
}
