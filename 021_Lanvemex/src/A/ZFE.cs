using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZFE.J(gradingPoint, size) sets item.SizeKey: the template 73, the
	/// readable copy of the pooled template 77, sets the grading point's size key from the same text.
	/// </summary>
	internal static class ZFE
	{
		public static void J(ITableItemRefGradingPoint item, Guid size)
		{
			item.SizeKey = size;
		}
	}
}
