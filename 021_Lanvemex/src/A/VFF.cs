using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VFF.J(measurement, flag) sets item.IsUsed: the template 73, the
	/// readable copy of the pooled template 77, enables the measurement (Enabled, the tree's IsUsed) at
	/// the same step.
	/// </summary>
	internal static class VFF
	{
		public static void J(ITableItemRefMeasurement item, bool used)
		{
			item.IsUsed = used;
		}
	}
}
