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
	/// Call proxy of the obfuscator: ILF.J(data, value) is data.LengthInCm = value, as the pooled template
	/// 75 (a copy of the same steps in readable names) sets a size entry's value.
	/// </summary>
	internal static class ILF
	{
		public static void J(ISizeSpecificMeasurementOrFormulaData data, double value)
		{
			data.LengthInCm = value;
		}
	}
}
