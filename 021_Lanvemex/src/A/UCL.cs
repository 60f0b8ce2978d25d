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
	/// Call proxy of the obfuscator: UCL.J(SOX.J(shapeData)) is grading.TableMeasurement, as the pooled
	/// template 75 (a copy of the same steps in readable names) reads its measurement table.
	/// </summary>
	internal static class UCL
	{
		public static ITableRefMeasurement J(IGradingData grading)
		{
			return grading.TableMeasurement;
		}
	}
}
