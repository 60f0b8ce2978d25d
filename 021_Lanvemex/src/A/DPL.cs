using System;
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.Templates;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DPL.J(SOX.J(shapeData), id) is grading.SelectedShapeSizeId = id: the
	/// grading templates 52 and 77 give it first the size id that keys every size entry below, as the
	/// template 73 (a readable copy of the same steps) sets the grading's selected size.
	/// </summary>
	internal static class DPL
	{
		public static void J(IGradingData grading, Guid sizeId)
		{
			grading.SelectedShapeSizeId = sizeId;
		}
	}
}
