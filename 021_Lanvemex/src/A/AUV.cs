using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AUV.J(table, item) is table.Add(item): the template 73, the
	/// readable copy of the pooled template 77, adds each item to its table (measurements, formulas,
	/// dimensionings, grading points, fabric pieces, lines, marks) at the same step.
	/// </summary>
	internal static class AUV
	{
		public static bool J<T>(ITableRefBase<T> table, T item) where T : ITableItemRefBase
		{
			return table.Add(item);
		}
	}
}
