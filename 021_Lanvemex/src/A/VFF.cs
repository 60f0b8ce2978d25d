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
	/// Call proxy of the obfuscator: VFF.J(measurement, flag) is item.IsBodyMeasurement = flag, the flag
	/// the pooled template 75 (a copy of the same steps in readable names) sets first on its measurement.
	/// </summary>
	internal static class VFF
	{
		public static void J(ITableItemRefMeasurementOrFormulaBase item, bool value)
		{
			item.IsBodyMeasurement = value;
		}
	}
}
