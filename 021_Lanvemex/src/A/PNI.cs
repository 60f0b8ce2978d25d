using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNI.J(item, size) sets item.SizeKey: the template 73, the readable
	/// copy of the pooled template 77, sets the measurement's and each formula's size key from the same
	/// text.
	/// </summary>
	internal static class PNI
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, Guid size)
		{
			item.SizeKey = size;
		}
	}
}
