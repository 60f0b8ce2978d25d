using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FFE.J(gradingPoint, key) sets item.ShapeKey: the template 73, the
	/// readable copy of the pooled template 77, gives the grading point the same key as its ShapeKey.
	/// </summary>
	internal static class FFE
	{
		public static void J(ITableItemRefGradingPoint item, Key16 key)
		{
			item.ShapeKey = key;
		}
	}
}
