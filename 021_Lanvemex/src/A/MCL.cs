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
	/// Call proxy of the obfuscator: MCL.J(SOX.J(shapeData)) is grading.TableFormula, as the pooled
	/// template 75 (a copy of the same steps in readable names) reads its formula table.
	/// </summary>
	internal static class MCL
	{
		public static ITableRefFormula J(IGradingData grading)
		{
			return grading.TableFormula;
		}
	}
}
