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
	/// Call proxy of the obfuscator: ANI.J(formula, references) is formula.UsedMeasurementOrFormula =
	/// references, as the pooled template 75 (a copy of the same steps in readable names) sets the
	/// references a formula uses.
	/// </summary>
	internal static class ANI
	{
		public static void J(ITableItemRefFormula formula, UsedMeasurementOrFormulaReference[] references)
		{
			formula.UsedMeasurementOrFormula = references;
		}
	}
}
