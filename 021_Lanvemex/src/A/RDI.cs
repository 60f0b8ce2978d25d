using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RDI.J(grading) is grading.TableGradingPoint: the template 73, the
	/// readable copy of the pooled template 77, reads the grading point table at the same step.
	/// </summary>
	internal static class RDI
	{
		public static ITableRefGradingPoint J(IGradingData grading)
		{
			return grading.TableGradingPoint;
		}
	}
}
