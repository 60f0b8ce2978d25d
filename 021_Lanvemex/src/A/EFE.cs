using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EFE.J(gradingPoint, flag) sets item.IsUsed: the template 73, the
	/// readable copy of the pooled template 77, enables the grading point at the same step.
	/// </summary>
	internal static class EFE
	{
		public static void J(ITableItemRefGradingPoint item, bool used)
		{
			item.IsUsed = used;
		}
	}
}
