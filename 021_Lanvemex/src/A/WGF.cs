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
	/// Call proxy of the obfuscator: WGF.J(data, id) is data.ShapeSizeId = id, as the pooled template 75 (a
	/// copy of the same steps in readable names) ties a size entry to its size.
	/// </summary>
	internal static class WGF
	{
		public static void J(ISizeSpecificMeasurementOrFormulaData data, Guid sizeId)
		{
			data.ShapeSizeId = sizeId;
		}
	}
}
