using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WGF.J(entry, size) sets data.ShapeSizeId: the template 73, the
	/// readable copy of the pooled template 77, gives the entry its size id (SizeId) at the same step.
	/// </summary>
	internal static class WGF
	{
		public static void J(ISizeSpecificMeasurementOrFormulaData data, Guid size)
		{
			data.ShapeSizeId = size;
		}
	}
}
