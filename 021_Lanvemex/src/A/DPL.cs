using System;
using Lanvemex.Components.Data.PatternData.Grading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DPL.J(grading, size) sets grading.SelectedShapeSizeId: the
	/// template 73, the readable copy of the pooled template 77, sets the tables' default size key to
	/// the same size first.
	/// </summary>
	internal static class DPL
	{
		public static void J(IGradingData grading, Guid size)
		{
			grading.SelectedShapeSizeId = size;
		}
	}
}
