using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TDI.J(grading) is grading.TableDimensioning: the template 73, the
	/// readable copy of the pooled template 77, reads the dimensioning table at the same step.
	/// </summary>
	internal static class TDI
	{
		public static ITableRefDimensioning J(IGradingData grading)
		{
			return grading.TableDimensioning;
		}
	}
}
